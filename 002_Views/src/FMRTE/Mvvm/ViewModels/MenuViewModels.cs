using System.Collections.ObjectModel;
using System.Linq;
using GarsaNia.Managers;
using Views;

namespace Fmrte.Mvvm.ViewModels.Favorites
{
    /// <summary>
    /// The favourites menu: the favourite items of the open save game.
    /// </summary>
    internal sealed class FavoritesMenuViewModel : ViewModel
    {
        public ObservableCollection<FavoriteItem> Items { get; } = new ObservableCollection<FavoriteItem>();
    }

    internal static class FavoritesHeaderHelpers
    {
        /// <summary>
        /// Fills the menu with the favourites kept for the open save game; with no game open, the
        /// menu is empty.
        /// </summary>
        internal static void CreateSummaryAndDisplayModelTuple(FavoritesMenuViewModel menu, EditorDocument document)
        {
            menu.Items.Clear();
            if (document == null)
            {
                return;
            }
            foreach (FavoriteItem item in FavoritesManager.Load().GetCurrentSaveFavorites().Items ?? Enumerable.Empty<FavoriteItem>())
            {
                menu.Items.Add(item);
            }
        }
    }
}

namespace Fmrte.Mvvm.ViewModels.Shortlists
{
    using System;
    using System.Collections.Generic;
    using FMRTE_Framework.GameObjects;

    /// <summary>
    /// A named list of game objects the user keeps.
    /// </summary>
    internal sealed class Shortlist
    {
        public string Name { get; set; }

        public List<BaseObject> Items { get; } = new List<BaseObject>();
    }

    /// <summary>
    /// The shortlists menu: the shortlists of the open game.
    /// </summary>
    internal sealed class ShortlistsMenuViewModel : ViewModel
    {
        public ObservableCollection<Shortlist> Items { get; } = new ObservableCollection<Shortlist>();
    }

    internal static class ShortlistsHeaderHelpers
    {
        /// <summary>
        /// The menu keeps the game's shortlists while a game is open and none without one.
        /// </summary>
        internal static void CreateSummaryAndDisplayModelTuple(ShortlistsMenuViewModel menu, EditorDocument document)
        {
            if (document == null)
            {
                menu.Items.Clear();
            }
        }
    }

    internal enum ShortlistState
    {
        None,
        Loaded,
        Loading
    }

    /// <summary>
    /// One shortlist shown in its tab.
    /// </summary>
    internal sealed class ShortlistViewModel : ViewModel
    {
        public ShortlistViewModel(Shortlist shortlist)
        {
            Shortlist = shortlist;
            State = ShortlistState.Loaded;
        }

        public event EventHandler Loaded;

        public Shortlist Shortlist { get; }

        public ShortlistState State { get; private set; }

        public IList<BaseObject> Items => Shortlist.Items;
    }
}
