using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;

namespace Fmrte.Mvvm.ViewModels.Teams
{
    /// <summary>
    /// The players of a club's or a nation's teams, and the ones the user picked among them.
    /// </summary>
    internal sealed class TeamsPlayersViewModel : ViewModel
    {
        private readonly EventHandlerList handlers = new EventHandlerList();

        public TeamsPlayersViewModel(AbstractClub owner)
        {
            Owner = owner;
        }

        public AbstractClub Owner { get; }

        public ObservableCollection<Player> Players { get; } = new ObservableCollection<Player>();

        public ObservableCollection<Player> ListPlayers { get; } = new ObservableCollection<Player>();

        public PlayerSelection SelectionContext => new PlayerSelection(ListPlayers);

        /// <summary>
        /// Reads the players of the owner's teams from the loaded game.
        /// </summary>
        public void AutoLoadTeams()
        {
            Players.Clear();
            var teams = new HashSet<int>((Owner?.Teams ?? new Team[0]).Select(team => team.MemoryAddress));
            foreach (Player player in ObjectManager.Players.Where(player => player.Team != null && teams.Contains(player.Team.MemoryAddress)))
            {
                Players.Add(player);
            }
        }

        public void SetSelectedTeams(List<Player> players)
        {
            ListPlayers.Clear();
            players.ForEach(ListPlayers.Add);
        }

        /// <summary>
        /// The menu is built from the selection as it is when the menu opens.
        /// </summary>
        public void InitializeMenu() => RaisePropertyChanged(nameof(SelectionContext));

        public void Unload()
        {
            Players.Clear();
            ListPlayers.Clear();
        }

        public void AddEventHandler(string name, EventHandler<EventArgs> handler) => handlers.AddHandler(name, handler);

        public void RemoveEventHandler(string name, EventHandler<EventArgs> handler) => handlers.RemoveHandler(name, handler);
    }

    /// <summary>
    /// The players a list's menu acts on.
    /// </summary>
    internal sealed class PlayerSelection
    {
        private readonly IList<Player> players;

        public PlayerSelection(IList<Player> players)
        {
            this.players = players;
        }

        public IList ToMenuData() => players.ToList();
    }
}
