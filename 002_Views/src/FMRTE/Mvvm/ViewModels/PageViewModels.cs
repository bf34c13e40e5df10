using System.Collections.Generic;
using System.Linq;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using Views;

namespace Fmrte.Mvvm.ViewModels.FutureTransfers
{
    /// <summary>
    /// The future transfers tab: the players of the open game who hold contracts with other clubs
    /// that start later.
    /// </summary>
    internal sealed class FutureTransfersPageViewModel : ViewModel
    {
        public FutureTransfersPageViewModel(EditorDocument document)
        {
            Players = document == null ? new List<Player>() : document.Players.Where(player => player.NumberOfFutureContracts > 0).ToList();
        }

        public List<Player> Players { get; }
    }
}

namespace Fmrte.Mvvm.ViewModels.Persons
{
    /// <summary>
    /// The retirements tab: the retirements the open game has announced.
    /// </summary>
    internal sealed class RetirementsPageViewModel : ViewModel
    {
        public RetirementsPageViewModel(EditorDocument document)
        {
            Retirements = document == null ? new List<Retire>() : ObjectManager.Retirements.ToList();
        }

        public List<Retire> Retirements { get; }
    }
}
