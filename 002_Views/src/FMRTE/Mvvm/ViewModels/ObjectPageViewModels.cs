using System.Linq;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Scouting;

// The view models of the object tabs the tab builders open: each holds its game object and hands
// each inner page the part of it that page edits. The pages bind to these parts.

namespace Fmrte.Mvvm.ViewModels.Players
{
    internal sealed class PlayerPageViewModel : ViewModel
    {
        public PlayerPageViewModel(Player player)
        {
            Player = player;
        }

        public Player Player { get; }

        public object Overview => Player;

        public object Statistics => Player;

        public bool HasMedia => Player?.Club != null;

        public object Media => Player?.Club;

        public object Summary => Player;

        public bool HasContract => Player != null && Player.HasContract;

        public Contract Contract => Player?.Contract;

        public bool HasNotes => Player != null && Player.HasFutureContract;

        public object Notes => Player?.FutureContracts;

        public bool HasLoan => Player != null && Player.HasLoanContract;

        public object Loan => Player?.LoanContract;

        public object Injuries => Player?.PlayerInjuries;

        public object Awards => Player;

        public object Transfers => Player?.Transfer;

        public object Skills => Player?.TechnicalAttributes;

        public bool HasForm => Player != null && !Player.IsInjured;

        public object Form => Player?.PhysicalAttributes;

        public object Traits => Player;

        public object Career => Player?.Contracts;

        public object History => Player?.CountriesLivedIn;

        public object Records => Player;

        public PlayerRating ScoutingInformation => Player?.PlayerRating;
    }

    /// <summary>
    /// The ratings of a player for the general positions (goalkeeper, defender...).
    /// </summary>
    internal sealed class GeneralPositionsRatingsViewModel : ViewModel
    {
        public GeneralPositionsRatingsViewModel(PlayerRating rating)
        {
            Rating = rating;
        }

        public PlayerRating Rating { get; }
    }

    /// <summary>
    /// The ratings of a player for each position on the pitch.
    /// </summary>
    internal sealed class PlayerPositionRatingsViewModel : ViewModel
    {
        public PlayerPositionRatingsViewModel(PlayerRating rating)
        {
            Rating = rating;
        }

        public PlayerRating Rating { get; }
    }
}

namespace Fmrte.Mvvm.ViewModels.StaffMembers
{
    internal sealed class StaffPageViewModel : ViewModel
    {
        public StaffPageViewModel(Staff staff)
        {
            Staff = staff;
        }

        public Staff Staff { get; }

        public object Details => Staff;

        public object Info => Staff;

        public bool HasContract => Staff?.Contract != null;

        public object Contract => Staff?.Contract;
    }
}

namespace Fmrte.Mvvm.ViewModels.Gamers
{
    internal sealed class GamerPageViewModel : ViewModel
    {
        public GamerPageViewModel(Gamer gamer)
        {
            Gamer = gamer;
        }

        public Gamer Gamer { get; }

        public bool HasContract => Gamer?.Contract != null;
    }
}

namespace Fmrte.Mvvm.ViewModels.Competitions
{
    internal sealed class CompetitionPageViewModel : ViewModel
    {
        public CompetitionPageViewModel(League league)
        {
            League = league;
        }

        public League League { get; }
    }
}

namespace Fmrte.Mvvm.ViewModels.Stadiums
{
    internal sealed class StadiumPageViewModel : ViewModel
    {
        public StadiumPageViewModel(Stadium stadium)
        {
            Stadium = stadium;
        }

        public Stadium Stadium { get; }
    }
}

namespace Fmrte.Mvvm.ViewModels.Officials
{
    internal sealed class OfficialPageViewModel : ViewModel
    {
        public OfficialPageViewModel(Official official)
        {
            Official = official;
        }

        public Official Official { get; }

        public object Details => Official;
    }
}

namespace Fmrte.Mvvm.ViewModels.Nations
{
    internal sealed class NationPageViewModel : ViewModel
    {
        public NationPageViewModel(Nation nation)
        {
            Nation = nation;
        }

        public Nation Nation { get; }

        public object Settings => Nation;

        public object NationalTeams => new Fmrte.Mvvm.ViewModels.Teams.TeamsPlayersViewModel(Nation);

        public object Officials => Nation;

        public object Staff => new Fmrte.Mvvm.ViewModels.Teams.StaffMembersViewModel(Nation);

        public object Profile => Nation;

        public Team Team => Nation?.Teams?.FirstOrDefault();

        public bool HasTeam => Team != null;

        public object Official => null;
    }
}

namespace Fmrte.Mvvm.ViewModels.Clubs
{
    internal sealed class ClubPageViewModel : ViewModel
    {
        public ClubPageViewModel(Club club)
        {
            Club = club;
        }

        public Club Club { get; }
    }

    /// <summary>
    /// One transfer proposal in a list: the player it is for and the agent who handles him.
    /// </summary>
    internal sealed class TransferProposalItemViewModel : ViewModel
    {
        public TransferProposalItemViewModel(Player player)
        {
            Player = player;
        }

        public Player Player { get; }

        public Agent Agent => Player?.Agent;
    }
}
