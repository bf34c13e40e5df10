using Norvatec.Framework;
using System.Windows;
using Norvatec.Framework.Managers;
using Norvatec.Framework.GameObjects;
using Norvatec.Framework.GameObjects.Trainings.Common;
using System.Linq;
using Norvatec.Framework.GameObjects.Common;
using Norvatec.Framework.GameObjects.Trainings.TrainingItems;
using Fmrte.Product.AppStartup;
using Norvatec.Framework.Exceptions;
using System.IO.Compression;
using Norvatec.Framework.GameObjects.Tactics;
using Norvatec.Framework.Freezer;

namespace Norvatec.Services
{
    public partial class FMRTEService : IFMRTEService
    {
        private ServiceSponsor[] GetSponsors(Club SelectedClub)
        {
            ServiceSponsor[] sponsorsArray = new ServiceSponsor[0];
            if(SelectedClub?.Sponsors != null && SelectedClub.Sponsors.Count > 1)
            {
                // Sponsors named "None" are left out, so the result can be shorter than the club's
                // list.
                sponsorsArray = SelectedClub.Sponsors.Where(x => x.Name != "None").Select(x => new ServiceSponsor(x)).ToArray();
            }
            return sponsorsArray;
        }

        private ServiceLoan[] GetLoans(Club SelectedClub)
        {
            ServiceLoan[] loanAndDebts = new ServiceLoan[0];
            if (SelectedClub?.Debts != null && SelectedClub.Debts.Count > 1)
            {
                // Only loans not yet finished are passed on; settled debts never reach the client.
                loanAndDebts = SelectedClub.Debts.Where(x => x.Finished == false).Select(x => new ServiceLoan(x)).ToArray();
            }
            return loanAndDebts;
        }

        private ServiceTeam[] GetTeams(Club SelectedClub)
        {
            ServiceTeam[] items = new ServiceTeam[0];
            if (SelectedClub != null && SelectedClub?.Teams != null && SelectedClub.Teams.Count > 0)
            {
                items = SelectedClub.Teams.Select(GetServiceTeam).ToArray();
            }
            return items;
        }

        private ServiceTacticFamiliarity[] GetTacticFamiliarities(Club SelectedClub)
        {
            ServiceTacticFamiliarity[] items = new ServiceTacticFamiliarity[0];


            return items;
        }

        private void ApplyTacticFamiliarity(TacticFamiliarity tacticFamiliarity, ServiceTacticFamiliarity serviceTacticFamiliarity)
        {
            // Each value is narrowed to a byte, so in an unchecked context anything outside 0 to
            // 255 wraps instead of failing; 300, for example, is stored as 44.
            tacticFamiliarity.MinClashForReaction = (byte)serviceTacticFamiliarity.MinClashForReaction;
            tacticFamiliarity.FoundationReactionWhenOutOfPosition = (byte)serviceTacticFamiliarity.FoundationReactionWhenOutOfPosition;
            tacticFamiliarity.FrequencyFactorWhenPerformAReaction = (byte)serviceTacticFamiliarity.FrequencyFactorWhenPerformAReaction;
            tacticFamiliarity.BonusDefenseWhenDefend = (byte)serviceTacticFamiliarity.BonusDefenseWhenDefend;
            tacticFamiliarity.BonusAttackWhenDefend = (byte)serviceTacticFamiliarity.BonusAttackWhenDefend;
            tacticFamiliarity.HighClassRise = (byte)serviceTacticFamiliarity.HighClassRise;
            tacticFamiliarity.BonusClassClashDiff = (byte)serviceTacticFamiliarity.BonusClassClashDiff;
            tacticFamiliarity.BonusPlayStatus = (byte)serviceTacticFamiliarity.BonusPlayStatus;
        }

        private ServiceTeam GetServiceTeam(Team Team)
        {
            ServiceTeam serviceTeam = new ServiceTeam();
            serviceTeam.Name = Team.Name;
            serviceTeam.Code = Team.ToString();
            serviceTeam.IsSubTeam = Team.IsSubTeam();
            // A team without a nation gets a null image, not an empty one.
            serviceTeam.Image = Team.Nation != null ? Team.Nation.Image : null;
            ServiceStaff coach;
            // GetCoach is called again for the conversion below, so a team without a coach gets a
            // null coach.
            if (Team.GetCoach() != null)
            {
                coach = GetStaffReduced(Team.GetCoach());
            }
            else
            {
                coach = null;
            }
            serviceTeam.Coach = coach;
            // Clients always receive an array of players, empty when the team has none.
            serviceTeam.Players = Team?.Players != null ? GetPlayers(Team.Players.ToList()) : new ServicePlayer[0];

            return serviceTeam;
        }
    }
}
