/*
 * Shows players in a grid bound to a PlayersViewModel and ties that view model's activation to the
 * control's lifetime. Loading activates the current view model and builds the grid's context menu,
 * unloading deactivates it and drops the menu, and swapping DataContext while loaded activates the
 * new model and deactivates the old. Grid selection is copied into the view model's
 * SelectedPlayers, which is also what the context menu acts on. Double-clicking opens the selected
 * players, and the menu's refresh action reloads the current view model.
 */
using FMRTE_Framework.GameObjects;
using Fmrte.Mvvm.ViewModels.Teams;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

#pragma warning disable IDE1006
namespace a
{
    public partial class Aco : UserControl, IView
    {
        public Aco()
        {
            InitializeComponent();
            PlayersGrid.SelectionChanged += OnSelectionChanged;
            DataContextChanged += OnDataContextChanged;
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
            PlayersGrid.MouseDoubleClick += OnMouseDoubleClick;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is PlayersViewModel viewModel)
            {
                viewModel.Activate();
            }
            // The menu is rebuilt on every load because unloading clears it; its callbacks read
            // DataContext when invoked, so they follow a later view model swap.
            PlayersGrid.ContextMenu = CreateContextMenu();
        }

        private ContextMenu CreateContextMenu()
        {
            return PlayerContextMenuBuilder.Build(GetContextMenuTarget, RefreshPlayers);
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // While the control is loaded, the new view model is activated before the old one is
            // deactivated; otherwise OnLoaded activates it and OnUnloaded has deactivated the old.
            if (IsLoaded && e.NewValue is PlayersViewModel newViewModel)
            {
                newViewModel.Activate();
            }
            if (IsLoaded && e.OldValue is PlayersViewModel oldViewModel)
            {
                oldViewModel.Deactivate();
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (DataContext is PlayersViewModel viewModel)
            {
                viewModel.Deactivate();
            }
            PlayersGrid.ContextMenu = null;
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (PlayersGrid == null)
                {
                    return;
                }
                if (DataContext is not PlayersViewModel viewModel)
                {
                    return;
                }
                if (PlayersGrid.SelectedItems.Count > 0)
                {
                    // ToList creates a new list, so selecting two rows replaces SelectedPlayers
                    // with a fresh two-item list. A selected row that is not a Player makes Cast
                    // throw, which is logged below and leaves SelectedPlayers unchanged.
                    viewModel.SelectedPlayers = PlayersGrid.SelectedItems.Cast<Player>().ToList();
                }
                else
                {
                    // An empty selection empties the existing list in place; a null list is left
                    // null.
                    viewModel.SelectedPlayers?.Clear();
                }
            }
            catch (Exception exception)
            {
                // The exception is logged rather than rethrown, so it does not propagate out of
                // the event handler.
                ExceptionLogger.Log(LogProvider.GetLogger(), exception);
            }
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (PlayersGrid.SelectedItems == null || PlayersGrid.SelectedItems.Count == 0)
            {
                return;
            }
            PlayerNavigation.Open(sender, new PlayerSelection(PlayersGrid.SelectedItems, PlayerOpenMode.Default, false));
        }

        event EventHandler IView.Closed
        {
            // Adding or removing a handler for this view's Closed event always throws.
            add => throw new NotSupportedException();
            remove => throw new NotSupportedException();
        }

        object IView.ViewModel
        {
            get => DataContext;
            // Setting the view model goes through DataContext, so OnDataContextChanged runs its
            // activation logic.
            set => DataContext = value;
        }

        private object? GetContextMenuTarget()
        {
            if (DataContext is not PlayersViewModel viewModel)
            {
                // Gives the context menu a null target when no players view model is bound.
                return null;
            }
            return viewModel.SelectedPlayers;
        }

        private void RefreshPlayers()
        {
            if (DataContext is not PlayersViewModel viewModel)
            {
                return;
            }
            viewModel.Refresh();
        }
    }
}
