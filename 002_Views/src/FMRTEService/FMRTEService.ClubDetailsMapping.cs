/*
 * Turns a club's sponsors, loans, teams and tactic familiarity into service transfer objects, and
 * writes edited tactic ratings back into a club's familiarity entry. Each Get method starts from
 * an empty array and returns it unchanged when the source collection is missing or fails its
 * check, so callers get an array rather than null. Team conversion hands off to
 * ConvertStaffToService for the manager and ConvertPlayersListToService for the squad.
 */
using System;
using System.Linq;
using System.ServiceModel;
using GarsaNia;
using FMRTE_Framework.GameObjects;
using GarsaNia.Managers;

namespace FMRTEService
{
    public partial class FMRTEService : IFMRTEService
    {
        #region Private Methods
        /// <summary>
        /// Keeps only sponsors whose IsActive is true. The int cast drops any fractional part of
        /// ValuePerMatch, and the expiry date becomes a current-culture short date string.
        /// </summary>
        private ServiceSponsor[] GetSponsorsForClubInService(Club club)
        {
            ServiceSponsor[] sponsors = new ServiceSponsor[0];
            // A null Sponsors collection makes the comparison null > 0, which is false, so null
            // and empty both return the empty array; club itself must not be null.
            if (club.Sponsors?.Count > 0)
            {
                sponsors = (from sponsor in club.Sponsors
                            where sponsor.IsActive
                            select new ServiceSponsor
                            {
                                Name = sponsor.Name,
                                ValuePerMatch = (int)sponsor.ValuePerMatch,
                                Type = sponsor.Type,
                                ContractEndDate = sponsor.ExpirationDate.ToShortDateString()
                            }).ToArray<ServiceSponsor>();
            }
            return sponsors;
        }

        /// <summary>
        /// Keeps only debts whose DebtType is Loan. Balance and total go through int casts that
        /// drop any fractional part, and the expected end date becomes a current-culture short date
        /// string.
        /// </summary>
        private ServiceLoan[] GetLoansForClubInService(Club club)
        {
            ServiceLoan[] sponsors = new ServiceLoan[0];
            if (club.Debts?.Count > 0)
            {
                sponsors = (from debt in club.Debts
                            where debt.DebtType == DebtType.Loan
                            select new ServiceLoan
                            {
                                Description = debt.Description,
                                BalanceValue = (int)debt.BalanceValue,
                                TotalValue = (int)debt.Value,
                                ExpectedEndDate = debt.ExpectedEndingDate.ToShortDateString()
                            }).ToArray<ServiceLoan>();
            }
            return sponsors;
        }
        
        /// <summary>
        /// Unlike the sponsor and loan mappings, this one accepts a null club as well as null or
        /// empty Teams and returns an empty array for each.
        /// </summary>
        private ServiceTeam[] GetTeamsInService(Club club)
        {
            ServiceTeam[] teams = new ServiceTeam[0];
            if (club != null 
                && club.Teams != null 
                && club.Teams.Length > 0)
            {
                // Each team is mapped through ConvertTeamToService, and the output keeps the input
                // order.
                teams = (club.Teams.Select(ConvertTeamToService)).ToArray();
            }
            return teams;
        }

        /// <summary>
        /// Converts only when there are exactly three familiarity entries. Any other count, such as
        /// two or four, returns an empty array.
        /// </summary>
        private ServiceTacticFamiliarity[] GetTacticsFamiliarityInService(Club club)
        {
            ServiceTacticFamiliarity[] tacticsFamiliarity = new ServiceTacticFamiliarity[0];
            if (club != null 
                && club.TacticsFamiliarity != null 
                && club.TacticsFamiliarity.Count == 3)
            {
                tacticsFamiliarity = (from tf in club.TacticsFamiliarity
                                      select new ServiceTacticFamiliarity() 
                                      {
                                          Attacking = tf.Attack, 
                                          AttemptsPer90mins = tf.AttemptsPerNinetyMins, 
                                          Defending = tf.Defense, 
                                          GoalsPerformance =  tf.AverageGoalRatio, 
                                          InnerRating = tf.Familiarity, 
                                          Physise = tf.Physiseness,
                                          Positioning = tf.StartingPositions,
                                          Mentality = tf.Mentality,
                                          Passing = tf.Passing,
                                          Teamwork = tf.Teamwork,
                                          Tactic = tf.TacticName, 
                                          TotalCups = tf.NumCups,
                                          TotalFinalLosses = tf.NumFinalsLost, 
                                          TotalGoals = tf.NumGoals, 
                                          TotalGoalsAgainst = tf.NumAgaintsGoal,
                                          TotalLeagues = tf.NumLeagues, 
                                          TotalLost = tf.NumLosses, TotalWins = tf.NumWins, 
                                          TotalDraws = tf.NumDraws, TotalHistoricMatchs = tf.TotalMatches })
                                      .ToArray<ServiceTacticFamiliarity>();
            }
            return tacticsFamiliarity;
        }

        /// <summary>
        /// Copies back only the eight rating values; names, match counts, goals and trophy totals
        /// stay as they were. Each value is cast to byte, so in the default unchecked context an
        /// integer 300 becomes 44.
        /// </summary>
        private void UpdateTacticFamiliarityFromService(TacticFamiliarity tacticFamiliarity, ServiceTacticFamiliarity serviceTacticFamiliarity)
        {
            tacticFamiliarity.Familiarity = (byte)serviceTacticFamiliarity.InnerRating;
            tacticFamiliarity.Attack = (byte)serviceTacticFamiliarity.Attacking;
            tacticFamiliarity.Defense = (byte)serviceTacticFamiliarity.Defending;
            tacticFamiliarity.Physiseness = (byte)serviceTacticFamiliarity.Physise;
            tacticFamiliarity.StartingPositions = (byte)serviceTacticFamiliarity.Positioning;
            tacticFamiliarity.Mentality = (byte)serviceTacticFamiliarity.Mentality;
            tacticFamiliarity.Passing = (byte)serviceTacticFamiliarity.Passing;
            tacticFamiliarity.Teamwork = (byte)serviceTacticFamiliarity.Teamwork;
        }

        /// <summary>
        /// The id comes from Team.ToString(). A missing competition gives an empty string, a
        /// missing manager gives null staff, and missing players give an empty array.
        /// </summary>
        private ServiceTeam ConvertTeamToService(Team team)
        {
            ServiceTeam outer = new ServiceTeam();
            outer.name = team.Name;
            outer.id = team.ToString();
            outer.summary = team.Summary;
            outer.competition = team.Competition != null 
                ? team.Competition.Name 
                : string.Empty;
            outer.staff = team.Manager != null ? ConvertStaffToService(team.Manager) : null;
            // The players are copied into a List before being passed to the list converter.
            outer.players = team.Players != null ? ConvertPlayersListToService(team.Players.ToList()) : new ServicePlayer[0];
            return outer;
        }
        #endregion
    }
}
