using System.Collections.Generic;
using System.Linq;
using Norvatec.Framework.GameObjects;

namespace Norvatec.Services
{
    public partial class FMRTEService : IFMRTEService
    {
        #region Private - Helper Methods 

        /// <summary>
        /// Copies each tactical attribute value unchanged; staff and staff.TacticalAttributes must
        /// both be non-null or a NullReferenceException is thrown.
        /// </summary>
        private ServiceStaffTacticalAttributes GetTacticalAttributes(Staff staff)
        {
            // create a new empty tactical attribute record
            ServiceStaffTacticalAttributes result = new ServiceStaffTacticalAttributes();

            result.Handling = staff.TacticalAttributes.Handling; 
            result.Reflexes = staff.TacticalAttributes.Reflexes;
 
            result.Aggression = staff.TacticalAttributes.Aggression;
            result.Anticipation = staff.TacticalAttributes.Anticipation;

            result.Bravery = staff.TacticalAttributes.Bravery;
            result.Composure = staff.TacticalAttributes.Composure; 

            result.Concentration = staff.TacticalAttributes.Concentration;
            result.Decisions = staff.TacticalAttributes.Decisions; 

            result.Determination = staff.TacticalAttributes.Determination;
            result.Positioning = staff.TacticalAttributes.Positioning; 
 
            result.Teamwork = staff.TacticalAttributes.Teamwork;
            result.Vision = staff.TacticalAttributes.Vision;

            result.Flair = staff.TacticalAttributes.Flair;
            result.Leadership = staff.TacticalAttributes.Leadership;

            return result;
        }

        /// <summary>
        /// Copies the four non-tactical attributes unchanged; staff.NonTacticalAttributes must be
        /// non-null.
        /// </summary>
        private ServiceStaffNonTacticalAttributes GetNonTacticalAttributes(Staff staff)
        {
            ServiceStaffNonTacticalAttributes result = new ServiceStaffNonTacticalAttributes();

            result.Crossing = staff.NonTacticalAttributes.Crossing;
            result.Dribbling = staff.NonTacticalAttributes.Dribbling;

            result.Finishing = staff.NonTacticalAttributes.Finishing;
            result.Heading = staff.NonTacticalAttributes.Heading;

            return result;
        }

        /// <summary>
        /// Copies the nine mental attributes unchanged; staff.MentalAttributes must be non-null.
        /// </summary>
        private ServiceStaffMentalAttributes GetMentalAttributes(Staff staff)
        {
            ServiceStaffMentalAttributes result = new ServiceStaffMentalAttributes();

            result.Media = staff.MentalAttributes.Media;
            result.Motivate = staff.MentalAttributes.Motivate;

            result.Acting = staff.MentalAttributes.Acting;
            result.Adaptability = staff.MentalAttributes.Adaptability;

            result.Ambition = staff.MentalAttributes.Ambition;
            result.Loyalty = staff.MentalAttributes.Loyalty;

            result.Controversy = staff.MentalAttributes.Controversy;
            result.Pressure = staff.MentalAttributes.Pressure;

            result.Spirited = staff.MentalAttributes.Spirited;

            return result;
        }

        private ServiceSimpleClub[] GetSimpleClubs(List<Club> clubs)
        {
            // create array to send
            ServiceSimpleClub[] GetSimpleClubs = new ServiceSimpleClub[0];

            var sortedClubs = cd552931ca8f015b093306635ee4119b1.Clubs.Where(club => club.Reputation > 0).OrderByDescending(club => club.Reputation)
                .Take(Constants.CountOfSimpleClubsToSend).ToList();

            List<ServiceSimpleClub> servClubs = new List<ServiceSimpleClub>();

            // loop through the clubs adding them to the list
            foreach (var club in clubs)
            {
                ServiceSimpleClub servSimple = this.CreateServiceSimpleClub(club);
                servClubs.Add(servSimple);
            }

            GetSimpleClubs = servClubs.ToArray();
            return GetSimpleClubs;
        }

        /// <summary>
        /// Builds the lightweight club entry: name, slug, nation slug, reputation and short name
        /// only.
        /// </summary>
        private ServiceSimpleClub CreateServiceSimpleClub(Club ngClub)
        {
            // create a new club
            var newServClub = new ServiceSimpleClub();

            // transfer club data
            newServClub.Name = ngClub.Name;
            newServClub.Slug = ngClub.Slug;
            // Clubs without a nation get a null NationSlug instead of throwing.
            newServClub.NationSlug = ngClub.Nation == null ? null : ngClub.Nation.Slug;
            newServClub.Reputation = ngClub.Reputation;
            // The short name is always derived from the full name with the shared format, so it
            // matches the one built in ConvertToServiceClub.
            newServClub.ShortName = new ClubNameFormatter().Format(ngClub.Name, Constants.ShortNameFormat);

            return newServClub;
        }

        /// <summary>
        /// Builds the full club record, including finances, players, staff, nation, stadium, league
        /// and current coach; gameClub must not be null.
        /// </summary>
        private ServiceClub ConvertToServiceClub(Club gameClub)
        {
            // Balance falls back to Constants.DefaultBalance when the club has no finances record,
            // while Finances itself is then null, so callers always get a balance value.
            var serviceClub = new ServiceClub
            {
                Name = gameClub.Name,
                Slug = gameClub.Slug,
                NationSlug = gameClub.Nation == null ? null : gameClub.Nation.Slug,
                Reputation = gameClub.Reputation,
                AveragePlayerAge = gameClub.AveragePlayerAge,
                PlayerCount = (int) gameClub.NumberPlayers,
                AverageRating = gameClub.AverageRating,
                Balance = gameClub.Finances != null
                    ? gameClub.Finances.Balance
                    : Constants.DefaultBalance,
                BallQuality = gameClub.BallQuality,
                City = gameClub.City,
                Country = gameClub.Country,
                DefenseWidth = gameClub.DefenseWidth,
                DefensivePressure = gameClub.DefensivePressure,
                DefensiveStyle = gameClub.DefensiveStyle,
                OffensivePressure = gameClub.OffensivePressure,
                OffensiveStyle = gameClub.OffensiveStyle,
                ShortName = new ClubNameFormatter().Format(gameClub.Name, Constants.ShortNameFormat),
                Finances = GetFinances(gameClub.Finances),
                Players = GetPlayers(gameClub),
                Staff = GetStaffs(gameClub),
                ClubNation = GetNation(gameClub),
                ClubStadium = GetStadium(gameClub),
                LeagueName = GetLeague(gameClub),
                CurrentCoach = GetCurrentCoach(gameClub)
            };


            return serviceClub;
        }

        private ServiceFinances GetFinances(Finances finances)
        {
            // A club without a finances record maps to null rather than to an all-zero record.
            if (finances == null)
                return null;

            return new ServiceFinances
            {
                SalaryBudget = finances.SalaryBudget,
                CharterBudget = finances.CharterBudget,
                CurrentPaymentsStadiumConstruction = finances.CurrentPaymentsStadiumConstruction,
                MatchDayIncome = finances.MatchDayIncome,
                TransferBudget = (int) finances.TransferBudget,
                MerchandisingBonus = finances.MerchandisingBonus,
                MerchandisingIncome = finances.MerchandisingIncome,
                MerchandisingPotential = finances.MerchandisingPotential,
                OpeningBalance = finances.OpeningBalance,
                SeasonSalaries = finances.SeasonSalaries,
                SponsorIncome = finances.SponsorIncome
            };
        }
#endregion
    }
}
