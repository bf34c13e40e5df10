using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using Views;

namespace Fmrte.Mvvm.ViewModels.FutureTransfers
{
    /// <summary>
    /// The future transfers tab: the players of the open game who hold contracts with other clubs
    /// that start later. The tab's view lists the model itself, so it enumerates those players.
    /// </summary>
    internal sealed class FutureTransfersPageViewModel : ViewModel, IEnumerable<Player>
    {
        public FutureTransfersPageViewModel(EditorDocument document)
        {
            Players = document == null ? new List<Player>() : document.Players.Where(player => player.NumberOfFutureContracts > 0).ToList();
        }

        public List<Player> Players { get; }

        public IEnumerator<Player> GetEnumerator() => Players.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}

namespace Fmrte.Mvvm.ViewModels.Persons
{
    /// <summary>
    /// The retirements tab: the retirements the open game has announced. The tab's view lists the
    /// model itself, so it enumerates those retirements.
    /// </summary>
    internal sealed class RetirementsPageViewModel : ViewModel, IEnumerable<Retire>
    {
        public RetirementsPageViewModel(EditorDocument document)
        {
            Retirements = document == null ? new List<Retire>() : ObjectManager.Retirements.ToList();
        }

        public List<Retire> Retirements { get; }

        public IEnumerator<Retire> GetEnumerator() => Retirements.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
