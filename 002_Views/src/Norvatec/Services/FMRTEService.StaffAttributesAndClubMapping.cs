/*
 * Turns game-side Staff and Club objects into flat service records by copying their values field
 * by field. Staff attributes are split into three records: tactical, non-tactical and mental. A
 * club becomes either a lightweight entry (GetSimpleClubs calls CreateServiceSimpleClub once per
 * club) or a full record (ConvertToServiceClub gathers finances through GetFinances and fills the
 * rest from the club's other helpers). No state is kept between calls; each call builds new
 * objects. Null checks are done only for a club's Nation and Finances.
 */
using System.Collections.Generic;
using System.Linq;
using FMRTE_Framework.GameObjects;

namespace FMRTEService
{
    public partial class FMRTEService : IFMRTEService
    {
        #region Private - Helper Methods 

        /// <summary>
        /// Copies thirteen tactical values across one to one, without changing them. Both staff and
        /// staff.TacticalAttributes must be non-null, or the first read throws a
        /// NullReferenceException.
        /// </summary>
        private ServiceStaffTacticalAttributes GetTacticalAttributes(Staff staff)
        {
            // create a new empty tactical attribute record
            ServiceStaffTacticalAttributes result = new ServiceStaffTacticalAttributes();

            result.Attacking = staff.TacticalAttributes.Attacking;
            result.Depth = staff.TacticalAttributes.Depth;

            result.Directness = staff.TacticalAttributes.Directness;
            result.Flamboyancy = staff.TacticalAttributes.Flamboyancy;

            result.Flexibility = staff.TacticalAttributes.Flexibility;
            result.FreeRoles = staff.TacticalAttributes.FreeRoles;

            result.Marking = staff.TacticalAttributes.Marking;
            result.Offside = staff.TacticalAttributes.Offside;

            result.Passing = staff.TacticalAttributes.Passing;
            result.SittingBack = staff.TacticalAttributes.SittingBack;

            result.Tempo = staff.TacticalAttributes.Tempo;
            result.UseOfPlaymaker = staff.TacticalAttributes.UseOfPlaymaker;

            result.Width = staff.TacticalAttributes.Width;

            return result;
        }

        /// <summary>
        /// Copies the four non-tactical values across directly. As with the tactical copy,
        /// staff.NonTacticalAttributes is read without a null check.
        /// </summary>
        private ServiceStaffNonTacticalAttributes GetNonTacticalAttributes(Staff staff)
        {
            ServiceStaffNonTacticalAttributes result = new ServiceStaffNonTacticalAttributes();

            result.BuyingPlayers = staff.NonTacticalAttributes.BuyingPlayers;
            result.HardnessOfTraining = staff.NonTacticalAttributes.HardnessOfTraining;

            result.MindGames = staff.NonTacticalAttributes.MindGames;
            result.SquadRotation = staff.NonTacticalAttributes.SquadRotation;

            return result;
        }

        /// <summary>
        /// Copies the mental attributes unchanged; staff.MentalAttributes must be non-null.
        /// </summary>
        private ServiceStaffMentalAttributes GetMentalAttributes(Staff staff)
        {
            ServiceStaffMentalAttributes result = new ServiceStaffMentalAttributes();

            result.Discipline = staff.MentalAttributes.Discipline;
            // The names differ on each side: the source's Motivating fills the target's Motivate.
            result.Motivate = staff.MentalAttributes.Motivating;

            result.Physiotherapy = staff.MentalAttributes.Physiotherapy;
            result.Adaptability = staff.MentalAttributes.Adaptability;

            result.Determination = staff.MentalAttributes.Determination;
            result.LevelOfDiscipline = staff.MentalAttributes.LevelOfDiscipline;

            result.JudgingPlayerAbility = staff.MentalAttributes.JudgingPlayerAbility;
            result.JudgingPlayerPotential = staff.MentalAttributes.JudgingPlayerPotential;

            result.TacticalKnowledge = staff.MentalAttributes.TacticalKnowledge;

            return result;
        }

        /// <summary>
        /// Keeps the order of the input list, so the array index matches the list index. An empty
        /// list gives an empty array. A null list throws in the foreach. A null entry throws inside
        /// CreateServiceSimpleClub when its Name is read.
        /// </summary>
        private ServiceSimpleClub[] GetSimpleClubs(List<Club> clubs)
        {
            List<ServiceSimpleClub> servClubs = new List<ServiceSimpleClub>();

            // loop through the clubs adding them to the list
            foreach (var club in clubs)
            {
                ServiceSimpleClub servSimple = this.CreateServiceSimpleClub(club);
                servClubs.Add(servSimple);
            }

            // ToArray returns a new array, so later changes to servClubs do not reach the caller.
            return servClubs.ToArray();
        }

        /// <summary>
        /// Builds the lightweight club entry: id, name, nation, reputation and short name only.
        /// </summary>
        private ServiceSimpleClub CreateServiceSimpleClub(Club club)
        {
            // create a new club
            var newServClub = new ServiceSimpleClub();

            // transfer club data
            newServClub.Name = club.Name;
            newServClub.Id = club.ID;
            // Clubs without a nation get a null Nation instead of throwing.
            newServClub.Nation = club.Nation == null ? null : club.Nation.Name;
            // Reputation and ShortName are copied as they are, with no check or default.
            newServClub.Reputation = club.Reputation;
            newServClub.ShortName = club.ShortName;

            return newServClub;
        }

        /// <summary>
        /// Builds the full club record, including finances, sponsors, loans, teams, staff and
        /// match preparation; gameClub must not be null.
        /// </summary>
        private ServiceClub ConvertToServiceClub(Club gameClub)
        {
            // The facilities the club's finances record holds are 0 when the club has none, while
            // Finances itself is then null.
            var serviceClub = new ServiceClub
            {
                Id = gameClub.ID,
                Name = gameClub.Name,
                Nation = gameClub.Nation == null ? null : gameClub.Nation.Name,
                Reputation = gameClub.Reputation,
                YearFounded = gameClub.YearFounded,
                StatusId = (int) gameClub.Status,
                ChairmanStatus = gameClub.ChairmanStatus,
                CorporateFacilities = gameClub.Finances != null ? gameClub.Finances.CorporateFacilities : 0,
                TrainingFacilities = gameClub.TrainingFacilities,
                YouthFacilities = gameClub.YouthFacilities,
                YouthAcademy = gameClub.JuniorCoaching,
                YouthRecruitment = gameClub.YouthRecruitment,
                Morale = gameClub.Morale,
                Finances = GetFinances(gameClub.Finances),
                Sponsors = GetSponsors(gameClub),
                Loans = GetLoans(gameClub),
                Teams = GetTeams(gameClub),
                Staff = GetStaffs(gameClub),
                MatchPreparation = GetTacticFamiliarities(gameClub)
            };


            // The initializer sets its values in the order written, so the helper calls run from
            // GetFinances through GetTacticFamiliarities. StatusId holds the Status value cast to
            // int. Finances comes straight from GetFinances, so it is null whenever the club's
            // Finances is null.
            return serviceClub;
        }

        private ServiceFinances GetFinances(Finances finances)
        {
            // A null input gives a null result rather than a record of zeros. Code that reads
            // ServiceClub.Finances must therefore check for null.
            if (finances == null)
                return null;

            // The target names differ from the source: WageBudget becomes SalaryBudget, Balance
            // becomes OpeningBalance, and WageBudgetUsed becomes SeasonSalaries. Only
            // SeasonTransferBudget needs an explicit int cast; the other three are assigned
            // directly.
            return new ServiceFinances
            {
                SalaryBudget = finances.WageBudget,
                TransferBudget = (int) finances.SeasonTransferBudget,
                OpeningBalance = finances.Balance,
                SeasonSalaries = finances.WageBudgetUsed
            };
        }
#endregion
    }
}
