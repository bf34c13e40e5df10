/*
 * Converts a club's game objects into service-layer arrays of sponsors, live loans, teams and the
 * first team's tactic familiarities, and copies familiarity values back onto a game object. Each
 * getter starts from an empty array and replaces it only when the club and its source collection
 * are present and non-empty, so these getters never return null. GetTeams sends every team through
 * GetServiceTeam, which relies on MapStaff for the manager and ToServicePlayer for the squad.
 */
using System.Linq;
using FMRTE_Framework.GameObjects;

namespace FMRTEService
{
    public partial class FMRTEService : IFMRTEService
    {
        private ServiceSponsor[] GetSponsors(Club club)
        {
            ServiceSponsor[] sponsorsArray = new ServiceSponsor[0];
            if(club?.Sponsors != null && club.Sponsors.Count > 0)
            {
                // Sponsors of unknown type are left out, so the result can be shorter than the
                // club's list.
                sponsorsArray = club.Sponsors.Where(x => x.Type != SponsorType.Unknown).Select(x => new ServiceSponsor(x)).ToArray();
            }
            return sponsorsArray;
        }

        private ServiceLoan[] GetLoans(Club club)
        {
            ServiceLoan[] loanAndDebts = new ServiceLoan[0];
            if (club?.Loans != null && club.Loans.Count > 0)
            {
                // A loan is kept only if its end date is strictly after the current in-game date,
                // so a loan ending today is dropped.
                loanAndDebts = club.Loans.Where(x => x.EndDate > Global.IngameDate).Select(x => new ServiceLoan(x)).ToArray();
            }
            return loanAndDebts;
        }

        private ServiceTeam[] GetTeams(Club club)
        {
            ServiceTeam[] items = new ServiceTeam[0];
            if (club != null && club?.Teams != null && club.Teams.Length > 0)
            {
                // Each team is converted by GetServiceTeam, and the club's team order is kept.
                items = club.Teams.Select(GetServiceTeam).ToArray();
            }
            return items;
        }

        private ServiceTacticFamiliarity[] GetTacticFamiliarities(Club club)
        {
            ServiceTacticFamiliarity[] items = new ServiceTacticFamiliarity[0];
            // The first team's match preparation; a club without teams has none.
            if (club?.Teams != null && club.Teams.Length > 0 && club.Teams[0].MatchPreparation != null)
            {
                items = club.Teams[0].MatchPreparation.Select(x => new ServiceTacticFamiliarity(x)).ToArray();
            }
            return items;
        }

        private void ApplyTacticFamiliarity(TacticFamiliarity tacticFamiliarity, ServiceTacticFamiliarity serviceTacticFamiliarity)
        {
            // Each value goes through an explicit byte cast with no range check; in an unchecked
            // context only the low eight bits survive, so 300 would become 44.
            tacticFamiliarity.Formation = (byte)serviceTacticFamiliarity.Formation;
            tacticFamiliarity.Mentality = (byte)serviceTacticFamiliarity.Mentality;
            tacticFamiliarity.PassingStyle = (byte)serviceTacticFamiliarity.PassingStyle;
            tacticFamiliarity.CreativeFreedom = (byte)serviceTacticFamiliarity.CreativeFreedom;
            tacticFamiliarity.ClosingDown = (byte)serviceTacticFamiliarity.ClosingDown;
            tacticFamiliarity.Marking = (byte)serviceTacticFamiliarity.Marking;
            tacticFamiliarity.Tempo = (byte)serviceTacticFamiliarity.Tempo;
            tacticFamiliarity.Width = (byte)serviceTacticFamiliarity.Width;
        }

        private ServiceTeam GetServiceTeam(Team Team)
        {
            ServiceTeam serviceTeam = new ServiceTeam();
            // The name comes from the owning club, so every team of one club gets the same name.
            serviceTeam.Name = Team.Club.Name;
            serviceTeam.Code = Team.ToString();
            ServiceStaff coach;
            // Manager is read again for the conversion below, so a team without a manager gets a
            // null coach.
            if (Team.Manager != null)
            {
                coach = MapStaff(Team.Manager);
            }
            else
            {
                coach = null;
            }
            serviceTeam.Coach = coach;
            // With no player list, an empty array is set, so Players is never null.
            serviceTeam.Players = Team?.Players != null ? ToServicePlayer(Team.Players.ToList()) : new ServicePlayer[0];

            return serviceTeam;
        }
    }
}
