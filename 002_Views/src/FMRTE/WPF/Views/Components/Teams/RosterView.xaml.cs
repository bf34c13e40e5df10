/*
 * Hosts a grid of players and ties its lifetime to a PlayersViewModel found in DataContext,
 * calling Load when the control loads and Unload when it unloads. Grid selection is copied into
 * the view model's SelectedPlayers, and a double-click opens the selected rows through
 * PlayerNavigator. A context menu is built on every load and removed on unload.
 */
using FMRTE_Framework.GameObjects;
using Fmrte.Mvvm.ViewModels.Teams;
using Serilog;
using System;
using System.Linq;
using System.Windows.Controls;

namespace FMRTE.WPF.Views.Components.Teams
{
	public partial class RosterView : UserControl, IView
	{
		public RosterView()
		{
			InitializeComponent();

			this.Loaded += (a, b) =>
			{
				if (this.DataContext is PlayersViewModel vm)
				{
					vm.Load();
				}

				PlayerGrid.ContextMenu = BuildContextMenu();
			};

			this.Unloaded += (a, b) =>
			{
				if (this.DataContext is PlayersViewModel vm)
				{
					vm.Unload();
				}

				PlayerGrid.ContextMenu = null;
			};

			this.DataContextChanged += (a, b) =>
			{
				// A swap while loaded loads the new view model before unloading the old; before
				// loading, the Loaded handler covers it instead.
				if (this.IsLoaded && b.NewValue is PlayersViewModel newVm)
				{
					newVm.Load();
				}

				if (this.IsLoaded && b.OldValue is PlayersViewModel oldVm)
				{
					oldVm.Unload();
				}
			};

			PlayerGrid.SelectionChanged += (a, b) =>
			{
				try
				{
					if (PlayerGrid == null || !(this.DataContext is PlayersViewModel vm))
					{
						return;
					}

					if (PlayerGrid.SelectedItems.Count > 0)
					{
						// A row that is not a Player makes the cast throw, and the catch below
						// logs it.
						vm.SelectedPlayers = PlayerGrid.SelectedItems.Cast<Player>().ToList();
					}
					else
					{
						// Clears the existing list in place rather than assigning a new one.
						vm.SelectedPlayers?.Clear();
					}
				}
				catch (Exception ex)
				{
					Log.Error(ex, ex.Message);
				}
			};

			PlayerGrid.MouseDoubleClick += (a, b) =>
			{
				if (PlayerGrid.SelectedItems == null || PlayerGrid.SelectedItems.Count == 0)
				{
					return;
				}

				PlayerNavigator.Open(a, new PlayerSelection(PlayerGrid.SelectedItems, PlayerSelectionMode.Default, false));
			};
		}

		#region IView

		/// <summary>
		/// Adding or removing a Closed handler always throws.
		/// </summary>
		event EventHandler IView.Closed
		{
			add => throw new NotSupportedException();
			remove => throw new NotSupportedException();
		}

		object IView.ViewModel
		{
			get => this.DataContext;
			set => this.DataContext = value;
		}

		#endregion

		#region Utilities

		private ContextMenu BuildContextMenu()
		{
			// Both callbacks read DataContext only when invoked, so they follow the current view
			// model; without one, the selection is null and no search runs.
			return PlayerContextMenu.Create(
				() => this.DataContext is PlayersViewModel vm ? vm.SelectedPlayers : null,
				() => (this.DataContext as PlayersViewModel)?.Search());
		}

		#endregion
	}
}
