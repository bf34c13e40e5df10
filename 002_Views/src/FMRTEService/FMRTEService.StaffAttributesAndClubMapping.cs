/*
 * Converts the game's staff, club and finance objects into the service types this service class
 * returns, copying field by field. Three staff methods each read one attribute group from a Staff
 * object into its own service type. Clubs take two paths: a list can become an array of light
 * ServiceSimpleClub entries, or one club can become a full ServiceClub. The full path also hands
 * the club, or its finances, to helpers that build the nested finance, facility, kit, rival,
 * affiliate, similar-team and board objects. No state is shared between calls, so the methods can
 * run in any order.
 */
using FMRTE_Framework.GameObjects;
using System.Collections.Generic;
using System.Linq;
using log4net;
using Newtonsoft.Json;
using FMRTE_Framework.GameLearning;
using FMRTE_Framework.GameObjects.Players;
using FMRTE_Framework.GameObjects.Clubs;
using FMRTEDB = FMRTE_Framework.Databases.Database;
using FMRTE;

namespace FMRTEService
{
    public partial class FMRTEService : IFMRTEService
    {
        /// <summary>
        /// Copies every tactical value from staffData.TacticalAttributes into a new service object.
        /// There is no null check, so a null staffData or TacticalAttributes throws
        /// NullReferenceException before anything is returned.
        /// </summary>
        private ServiceStaffTacticalAttributes CreateServiceStaffTacticalAttributes(Staff staffData)
        {
            ServiceStaffTacticalAttributes staffAttributes = new ServiceStaffTacticalAttributes();
            staffAttributes.CanUseClubFunds = staffData.TacticalAttributes.CanUseClubFunds;
            staffAttributes.EmailPersonalInformation = staffData.TacticalAttributes.EmailPersonalInformation;

            staffAttributes.AnalyzeOpposition = staffData.TacticalAttributes.AnalyzeOpposition;
            staffAttributes.CoachingMethod = staffData.TacticalAttributes.CoachingMethod;
            staffAttributes.ExplainTactics = staffData.TacticalAttributes.ExplainTactics;
            staffAttributes.GlobalCoaching = staffData.TacticalAttributes.GlobalCoaching;
            staffAttributes.Level = staffData.TacticalAttributes.Level;
            staffAttributes.PossessionStrategy = staffData.TacticalAttributes.PossessionStrategy;
            staffAttributes.CoachRelationshipToSquad = staffData.TacticalAttributes.CoachRelationshipToSquad;
            staffAttributes.TacticStrength = staffData.TacticalAttributes.TacticStrength;
            staffAttributes.TrainingGroundGuidance = staffData.TacticalAttributes.TrainingGroundGuidance;
            staffAttributes.TransitionStrategy = staffData.TacticalAttributes.TransitionStrategy;
            staffAttributes.Discipline = staffData.TacticalAttributes.Discipline;
            staffAttributes.Motivating = staffData.TacticalAttributes.Motivating;

            return staffAttributes;
        }

        /// <summary>
        /// Copies only the four contract and preference values from NonTacticalAttributes. Like the
        /// tactical copy, it assumes both staffData and that group are non-null.
        /// </summary>
        private ServiceStaffNonTacticalAttributes CreateServiceStaffNonTacticalAttributes(Staff staffData)
        {
            ServiceStaffNonTacticalAttributes staffAttributes = new ServiceStaffNonTacticalAttributes();
            staffAttributes.LengthOfContractMonths = staffData.NonTacticalAttributes.LengthOfContractMonths;
            staffAttributes.PreferredDayOffPerWeek = staffData.NonTacticalAttributes.PreferredDayOffPerWeek;
            staffAttributes.PreferredMediaHandling = staffData.NonTacticalAttributes.PreferredMediaHandling;
            staffAttributes.Wage = staffData.NonTacticalAttributes.Wage;

            return staffAttributes;
        }

        /// <summary>
        /// Copies the eight values from MentalAttributes into a new service object. A null
        /// staffData or MentalAttributes throws here too.
        /// </summary>
        private ServiceStaffMentalAttributes CreateServiceStaffMentalAttributes(Staff staffData)
        {
            ServiceStaffMentalAttributes staffAttributes = new ServiceStaffMentalAttributes();
            staffAttributes.DealWithYouthPlayers = staffData.MentalAttributes.DealWithYouthPlayers;
            staffAttributes.PlayerLearning = staffData.MentalAttributes.PlayerLearning;
            staffAttributes.PoachingTalent = staffData.MentalAttributes.PoachingTalent;
            staffAttributes.RelationshipWithAssistants = staffData.MentalAttributes.RelationshipWithAssistants;
            staffAttributes.RelationshipWithBoss = staffData.MentalAttributes.RelationshipWithBoss;
            staffAttributes.RelationshipWithPlayers = staffData.MentalAttributes.RelationshipWithPlayers;
            staffAttributes.RelationshipWithSeniorPlayers = staffData.MentalAttributes.RelationshipWithSeniorPlayers;
            staffAttributes.StaffLearning = staffData.MentalAttributes.StaffLearning;

            return staffAttributes;
        }

        /// <summary>
        /// Maps each club in input order to a simple club, so index i of the result matches
        /// clubsData[i]. An empty list yields an empty array, while a null list throws when the
        /// foreach starts.
        /// </summary>
        private ServiceSimpleClub[] GetServiceSimpleClubs(List<Club> clubsData)
        {
            ServiceSimpleClub[] clubs = null;
            List<ServiceSimpleClub> clubToReturn = new List<ServiceSimpleClub>();
            foreach (Club club in clubsData)
            {
                ServiceSimpleClub serviceClub = CreateServiceSimpleClub(club);
                clubToReturn.Add(serviceClub);
            }

            clubs = clubToReturn.ToArray();
            return clubs;
        }

        /// <summary>
        /// Builds the light club entry: identity, name, country name and nickname, plus an
        /// acquisition record.
        /// </summary>
        private ServiceSimpleClub CreateServiceSimpleClub(Club club)
        {
            ServiceSimpleClub simpleClub = new ServiceSimpleClub();

            simpleClub.CID = club.CID;
            simpleClub.Name = club.Name;
            // A club with no Country gets a null Country string instead of throwing.
            simpleClub.Country = club.Country != null ? club.Country.Name : null;
            simpleClub.Nickname = club.Nickname;

            // The acquisition record starts from a fresh AchievementRecord and uses only the
            // club's CID and Constants.NINETYNINE, so it carries no other data from the club.
            simpleClub.Acquisition = Helpers.CreateServiceAchievementRecord(new AchievementRecord(), club.CID, Constants.NINETYNINE);

            return simpleClub;
        }

        /// <summary>
        /// Fills the same identity fields as the simple entry, then the wider club data and the
        /// nested objects. The nested helpers receive the whole club, except finances, which
        /// receives club.Finances directly.
        /// </summary>
        private ServiceClub CreateServiceClub(Club club)
        {
            ServiceClub serviceClub = new ServiceClub();

            serviceClub.CID = club.CID;
            serviceClub.Name = club.Name;
            serviceClub.Country = club.Country != null ? club.Country.Name : null;
            serviceClub.Nickname = club.Nickname;
            serviceClub.City = club.City;
            // FoundedInYear is explicitly cast to int to fit the service field.
            serviceClub.FoundedInYear = (int)club.FoundedInYear;
            serviceClub.CompetenceLevel = club.CompetenceLevel;
            serviceClub.Balance = club.Finances != null ? club.Finances.Balance : Constants.ZERO;
            serviceClub.FanAmount = club.FanAmount;
            serviceClub.Headquarters = club.Headquarters;
            serviceClub.NameNative = club.NameNative;
            serviceClub.NumberOfPlayers = club.NumberOfPlayers;
            serviceClub.Reputation = club.Reputation;
            serviceClub.Stadium = club.Stadium;
            serviceClub.StadiumCapacity = club.StadiumCapacity;
            serviceClub.WikipediaArticle = club.WikipediaArticle;
            serviceClub.Acquisition = Helpers.CreateServiceAchievementRecord(new AchievementRecord(), club.CID, Constants.NINETYNINE);
            serviceClub.Finances = GetFinancesFunctionalObject(club.Finances);
            serviceClub.TopSimilarTeams = GetTopSimilarTeamsFunctionalObject(club);
            serviceClub.Facilities = GetFacilitiesFunctionalObject(club);
            serviceClub.Rivals = GetRivalsFunctionalObject(club);
            serviceClub.Affiliates = GetAffiliatesFunctionalObject(club);
            serviceClub.Kits = GetKitsFunctionalObject(club);
            serviceClub.Board = GetBoardFunctionalObject(club);
            return serviceClub;
        }

        /// <summary>
        /// Returns null rather than an empty object when the club has no finances, so callers must
        /// null-check ServiceFinances.
        /// </summary>
        private ServiceFinances GetFinancesFunctionalObject(Finances finances)
        {
            ServiceFinances serviceFinances = null;

            // Every field is copied only inside this branch, which keeps a partly filled finance
            // object from being returned.
            if (finances != null)
            {
                serviceFinances = new ServiceFinances();

                serviceFinances.Balance = finances.Balance;
                serviceFinances.SponsorshipBasic = finances.SponsorshipBasic;
                serviceFinances.TransferBudget = finances.TransferBudget;
                serviceFinances.WageBudget = finances.WageBudget;
                serviceFinances.WageSpend = finances.WageSpend;
                serviceFinances.WagesRemaining = finances.WagesRemaining;
                serviceFinances.AttendanceIncome = finances.AttendanceIncome;
                serviceFinances.ExpectedTVIncome = finances.ExpectedTVIncome;
                serviceFinances.MatchIncome = finances.MatchIncome;
                serviceFinances.MerchandisingIncome = finances.MerchandisingIncome;
                serviceFinances.ProjectedTVIncome = finances.ProjectedTVIncome;
            }

            return serviceFinances;
        }
    }
}
