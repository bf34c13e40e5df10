/*
 * A WPF user control lists players and copies the list box's current selection into a
 * PlayersViewModel held as its DataContext. The view model is refreshed when the control loads or
 * receives a new data context. It is cleared when the control unloads or the data context is
 * replaced. The context menu is attached only while the control is loaded, and its callbacks read
 * the selected players and reload them through the view model.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Norvatec.Framework.IO;
using Fmrte.Mvvm.ViewModels.Teams;

namespace Norvatec.Ui.Lib.Controls.Teams.Players
{
    public partial class MyPlayersSelector : UserControl, IView
    {
        public MyPlayersSelector()
        {
            InitializeComponent();
            
            ListBoxPlayers.SelectionChanged += ListBoxPlayers_OnSelectionChanged;
            ListBoxPlayers.MouseRightButtonDown += ListBoxPlayers_OnMouseRightButtonDown;
            DataContextChanged += OnDataContextChanged;
            
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }
        
        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
        
        private void OnLoaded(object _, RoutedEventArgs __)
        {
            if (DataContext is PlayersViewModel vm)
                vm.Refresh();

            // The menu is built again on every load because OnUnloaded sets it to null.
            ListBoxPlayers.ContextMenu = ListBoxPlayers_GetContextMenu();
        }
        
        /// <summary>
        /// The accessors are empty, so handlers added through IView are dropped and the event is
        /// never raised.
        /// </summary>
        event EventHandler IView.Closed
        {
            add { }
            remove { }
        }
        
        private void OnUnloaded(object _, RoutedEventArgs __)
        {
            if (DataContext is PlayersViewModel vm)
                vm.Clear();

            ListBoxPlayers.ContextMenu = null;
        }

        private ContextMenu ListBoxPlayers_GetContextMenu()
        {
            return PlayersListContextMenu.Create(GetContextMenuPlayers, ReloadPlayers);
        }

        /// <summary>
        /// When the data context is not a PlayersViewModel, null is returned and the menu gets no
        /// players.
        /// </summary>
        private object? GetContextMenuPlayers()
        {
            if (DataContext is not PlayersViewModel vm)
                return null;

            return vm.SelectedPlayers;
        }

        private void ReloadPlayers()
        {
            if (DataContext is not PlayersViewModel vm)
                return;

            vm.Reload();
        }
        
        private void OnDataContextChanged(object _, DependencyPropertyChangedEventArgs args)
        {
            // The old view model is cleared before the new one is refreshed, so a replaced model
            // does not keep its data.
            var vm = args.OldValue as PlayersViewModel;
            
            vm?.Clear();
            
            vm = args.NewValue as PlayersViewModel;

            if (vm is null)
                return;
            
            vm.Refresh();
        }

        private void ListBoxPlayers_OnMouseRightButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs __)
        {
            var selectedItems = ListBoxPlayers.SelectedItems;
            // With nothing selected, the right-click is ignored and no menu is shown.
            if (selectedItems is null || selectedItems.Count == 0)
                return;

            PlayersListContextMenu.ShowFor(sender,
                new PlayersListSelection(ListBoxPlayers.SelectedItems, PlayersListSelectionKind.Default, false));
        }

        private void ListBoxPlayers_OnSelectionChanged(object _, SelectionChangedEventArgs __)
        {
            try
            {
                if (ListBoxPlayers is null || DataContext is not PlayersViewModel vm)
                    return;

                if (ListBoxPlayers.SelectedItems.Count > 0)
                {
                    // Cast throws if any selected item is not a Player; the catch below only logs
                    // it, and SelectedPlayers stays unchanged.
                    var items = ListBoxPlayers.SelectedItems.Cast<FMRTE_Framework.GameObjects.Player>()
                        .ToList();

                    vm.SelectedPlayers = items;
                }
                else
                {
                    // This empties the existing list in place instead of assigning a new one, and
                    // does nothing when SelectedPlayers is null.
                    vm.SelectedPlayers?.Clear();
                }
            } 
            catch (Exception e)
            {
                Log.Writer().Local(e);
            }
        }
    }
}
