/*
 * Shows a player list bound to a teams-players view model and keeps the two in step. The
 * constructor hooks selection, data-context, context-menu and double-click handling. A new data
 * context gets a close handler registered on it and its teams auto-loaded, while the old model is
 * unloaded. Selection changes either pass the selected players to the model or clear its player
 * list. When the model closes, the view detaches each hook it added and drops its data context.
 */
#nullable disable

using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FMRTE_Framework.GameObjects;
using Fmrte.Mvvm.ViewModels.Teams;
using Norvatec.Windows.Wpf.Providers;
using Norvatec.Windows.Wpf.Services;

namespace Views
{
    public partial class TeamsPlayersView : UserControl, IViewControl
    {
        public TeamsPlayersView()
        {
            InitializeComponent();

            PlayersList.SelectionChanged += OnSelectionChanged;
            DataContextChanged += OnDataContextChanged;
            PlayersList.ContextMenu = GetMenuItems();
            PlayersList.MouseDoubleClick += OnMouseDoubleClick;
        }

        /// <summary>
        /// The accessors discard subscribers, so handlers attached through the interface are never
        /// called.
        /// </summary>
        event EventHandler IViewControl.DataChanged
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Setting this assigns DataContext, which fires OnDataContextChanged.
        /// </summary>
        object IViewControl.ViewModel2
        {
            get => DataContext;
            set => DataContext = value;
        }

        /// <summary>
        /// Handlers are detached before DataContext is set to null, so the final assignment does
        /// not reach OnDataContextChanged and Unload runs only once.
        /// </summary>
        private void OnModelClosed(object sender, EventArgs e)
        {
            DataContextChanged -= OnDataContextChanged;
            PlayersList.MouseDoubleClick -= OnMouseDoubleClick;
            PlayersList.SelectionChanged -= OnSelectionChanged;

            var model = DataContext as TeamsPlayersViewModel;

            if (model is not null)
            {
                model.Unload();
                model.RemoveEventHandler("TeamsViewMenu", new EventHandler<EventArgs>(OnModelClosed));
            }

            PlayersList.ContextMenu = null;
            DataContext = null;
        }

        private ContextMenu GetMenuItems()
        {
            // The callbacks look up DataContext when they run, so the menu follows whichever model
            // is current at that moment.
            return MenuManager.CreateContextMenu(GetFormsData, UpdateMenu);
        }

        private object GetFormsData()
        {
            var model = DataContext as TeamsPlayersViewModel;
            var isModel = model is not null;

            // With no model there is no menu data, and null is returned.
            return isModel ? model.SelectionContext.ToMenuData() : null;
        }

        private void UpdateMenu()
        {
            var model = DataContext as TeamsPlayersViewModel;
            model?.InitializeMenu();
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var newModel = e.NewValue as TeamsPlayersViewModel;

            if (newModel is not null)
            {
                // Removing before adding keeps a model that is assigned again from holding two
                // OnModelClosed subscriptions.
                newModel.RemoveEventHandler("TeamsViewMenu", new EventHandler<EventArgs>(OnModelClosed));
                newModel.AddEventHandler("TeamsViewMenu", new EventHandler<EventArgs>(OnModelClosed));
                newModel.AutoLoadTeams();
            }

            // The previous model, if any, is unloaded and unsubscribed only after the new one is
            // set up.
            var model = e.OldValue as TeamsPlayersViewModel;

            if (model is null)
            {
                return;
            }

            model.Unload();
            model.RemoveEventHandler("TeamsViewMenu", new EventHandler<EventArgs>(OnModelClosed));
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (PlayersList is null)
                {
                    return;
                }

                var vm = DataContext as TeamsPlayersViewModel;

                if (vm is null)
                {
                    return;
                }

                // An empty selection clears the model's player list instead of passing an empty
                // list to SetSelectedTeams.
                if (PlayersList.SelectedItems.Count <= 0)
                {
                    var listPlayers = vm.ListPlayers;

                    if (listPlayers is null)
                    {
                        return;
                    }

                    listPlayers.Clear();
                    return;
                }

                // Cast throws if any selected item is not a Player, and the catch below logs that.
                var playerList = PlayersList.SelectedItems.Cast<Player>().ToList();

                vm.SetSelectedTeams(playerList);
            }
            catch (Exception ex)
            {
                // Exceptions are logged here so they do not escape the WPF event handler.
                ServicesProvider.MainLog().WriteLogEntry(ex);
            }
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var isNull = PlayersList.SelectedItems is null;
            var isNullOrEmpty = isNull || PlayersList.SelectedItems.Count == 0;

            // Double-clicking with nothing selected does nothing.
            if (!isNullOrEmpty)
            {
                sender.OpenEditor(PlayersList.SelectedItems.ToGameObject(default(TextField), false));
            }
        }
    }
}
