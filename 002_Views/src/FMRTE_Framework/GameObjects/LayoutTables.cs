using System.Collections.Generic;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    // Names the person-side game objects give to places in the game's records. Where the
    // project's offset tables hold the value the name reads it from there; the other fields have
    // no value in the project (README, "Tables without values").

    /// <summary>
    /// A staff member's fields, counted from the start of the staff record.
    /// </summary>
    internal static class STAFF_CONST
    {
        public static int CA_OFFSET { get { return StaffOffsets.CurrentCoachingAbility; } }
        public static int PA_OFFSET { get { return StaffOffsets.PotentialCoachingAbility; } }
        public static int HOMEREPUTATION_OFFSET { get { return StaffOffsets.HomeReputation; } }
        public static int CURRENTREPUTATION_OFFSET { get { return StaffOffsets.CurrentReputation; } }
        public static int WORLDREPUTATION_OFFSET { get { return StaffOffsets.WorldReputation; } }
        public static int ADDRESS_KNOWLEDGE_START { get { return StaffOffsets.KnowledgeAddress; } }

        public static int DATUM_SIZE;
        public static uint STAFF_ADDRESS_CHAIRMAN_BASE;
    }

    /// <summary>
    /// A staff member's coaching, mental and non-tactical attributes within their block.
    /// </summary>
    internal static class AttributeOffsets
    {
        public static int Attacking, Defending, Fitness, Goalkeepers, ManManagement, Mental, Player, Tactical, Technical, WorkingWithYoungsters;
        public static int BuyingPlayers, HardnessOfTraining, MindGames, SquadRotation;
        public static int Adaptability, Determination, JudgingPlayerAbility, JudgingPlayerPotential, LevelOfDiscipline, Motivating, Physiotherapy, TacticalKnowledge;
        public static int Experience, Defense_R, Defense_K, Defense_U;
    }

    /// <summary>
    /// Personality attributes, as SkillOffsets places them.
    /// </summary>
    internal static class PersonalityAttributesEnum
    {
        public static int Adaptability { get { return SkillOffsets.Adaptability; } }
        public static int Ambition { get { return SkillOffsets.Ambition; } }
        public static int Loyalty { get { return SkillOffsets.Loyalty; } }
        public static int Pressure { get { return SkillOffsets.Pressure; } }
        public static int Professional { get { return SkillOffsets.Professional; } }
        public static int Sportsmanship { get { return SkillOffsets.Sportmanship; } }
        public static int Temperament { get { return SkillOffsets.Temperament; } }
        public static int Controversy { get { return SkillOffsets.Controversy; } }

        public static int Determination;
    }

    /// <summary>
    /// Goalkeeping attributes, as SkillOffsets places them.
    /// </summary>
    internal static class BitMatrixLocations
    {
        internal static class Attributes
        {
            public static int aeria { get { return SkillOffsets.AerialAbility; } }
            public static int comar { get { return SkillOffsets.CommandOfArea; } }
            public static int commu { get { return SkillOffsets.Communication; } }
            public static int eccen { get { return SkillOffsets.Eccentricity; } }
            public static int handl { get { return SkillOffsets.Handling; } }
            public static int kicks { get { return SkillOffsets.Kicking; } }
            public static int oneoo { get { return SkillOffsets.OneOnOnes; } }
            public static int refle { get { return SkillOffsets.Reflexes; } }
            public static int rusht { get { return SkillOffsets.RushingOut; } }
            public static int tenpu { get { return SkillOffsets.TendencyToPunch; } }
            public static int throw_ { get { return SkillOffsets.Throwing; } }
        }
    }

    /// <summary>
    /// The loaded game: a human manager's own block (memory and the GamerOffsets places), and the
    /// game's objects as the newer editor's pages reach them from any of them (ObjectManager's lists).
    /// </summary>
    internal sealed class GameContext
    {
        public static GameContext Current { get; } = new GameContext();

        public List<Nation> Nations => ObjectManager.Countries;

        public List<Nation> GetNations() => ObjectManager.Countries;

        public List<WageContribution> WageContributions => ObjectManager.WageContributions;

        internal static class Memory
        {
            public static byte ReadByte(long address) { return ProcessManager.ReadByte(address); }
            public static void WriteByte(byte value, long address) { ProcessManager.WriteByte(value, address); }
        }

        internal static class Offsets
        {
            public static int GamerHandsOnApproach { get { return GamerOffsets.HandsOnApproach; } }
            public static int GamerDomesticPlayerBias { get { return GamerOffsets.DomesticPlayerBias; } }
            public static int GamerTacticalConsistency { get { return GamerOffsets.TacticalConsistency; } }
            public static int GamerClubPlayerLoyalty { get { return GamerOffsets.ClubPlayerLoyalty; } }
            public static int GamerSquadDiscipline { get { return GamerOffsets.SquadDiscipline; } }
            public static int GamerFinancialControl { get { return GamerOffsets.FinancialControl; } }
            public static int GamerMediaHandling { get { return GamerOffsets.MediaHandling; } }
        }
    }

    internal static class UIOffsets
    {
        public static uint TransferDatePlayerPerson, TransferDateValue;
        public static uint TransferInfoPlayerPerson, TransferInfoSellerTeam, TransferInfoBuyerTeam, TransferInfoSellerBuyerNationId,
            TransferInfoStatus, TransferInfoTransferType, TransferInfoTransferValues, TransferInfoValue, TransferInfoArrangeFriendly,
            TransferInfoBuyBackPrice, TransferInfoMonthlyInstallmentsMonths, TransferInfoMonthlyInstallmentsValue,
            TransferInfoPercentageProfitNextSale, TransferInfoAfterInternationalAppearances, TransferInfoAfterInternationalAppearancesValue,
            TransferInfoAfterLeagueAppearances, TransferInfoAfterLeagueAppearancesValue, TransferInfoPerLeagueAppearances,
            TransferInfoPerLeagueAppearancesValue, TransferInfoMinimumLeagueGoals, TransferInfoMinimumLeagueGoalsValue;
        public static uint TreatedAsUEAgreement, TreatedAsUEIsNation, TreatedAsUENationID;
    }

    /// <summary>
    /// Values the relation classes write when they set a relation up.
    /// </summary>
    internal static class ConstantAddress
    {
        internal static class Club
        {
            internal static class ClubRelationsConstants
            {
                public static byte RivalClubReason;
            }
        }

        internal static class Person
        {
            internal static class RetiredFromIFlistRelation
            {
                public static uint ClubID;
                public static byte Value;
            }
        }
    }

    internal static class BonusOffsets
    {
        public static uint Type, Value;
    }

    internal static class DatabaseOffsets
    {
        internal static class playerInjury
        {
            public static uint Injury, MinimumDays, ExtraDays, Treatment;
        }
    }

    internal static class FieldIds
    {
        public static uint type, value, numberOfGoalsOrGames;
    }

    /// <summary>
    /// The chairman attributes' places within their block.
    /// </summary>
    internal static class Program
    {
        internal static class Config
        {
            internal static class ChairmanAttributesStruct
            {
                internal static class Field
                {
                    public static uint Business, Interference, Patience, Resources;
                }
            }
        }
    }

    /// <summary>
    /// The staff file format: its version, and the properties a file leaves out.
    /// </summary>
    internal static class XceHandler
    {
        public static string XCE_VERSION;
        public static string LOCKED_PARAM;
        public static string ID_PARAM;
        public static object[] BLANK_LOCKED_PRIVATE_PARAM;
    }
}

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// The words a player's positions are summed up with.
    /// </summary>
    internal static class StringResources
    {
        public const string GoalkeeperShortDesc = "GK";
        public const string DefenderShortDesc = "D";
        public const string WingBackShortDesc = "WB";
        public const string DefensiveMidfielderShortDesc = "DM";
        public const string MidfielderShortDesc = "M";
        public const string AttackingMidfielderShortDesc = "AM";
        public const string StrikerShortDesc = "ST";
        public const string RightLongDesc = "Right";
        public const string CentreLongDesc = "Centre";
        public const string LeftLongDesc = "Left";
    }
}

namespace FMRTE_Framework.GameObjects.GameConstants
{
    // Values the transfer and training objects compare with and offsets within their records
    // (README, "Tables without values").

    internal static class General
    {
        public static int NULL;
    }

    internal static class Transfer
    {
        public static TransferStage OFFER;
    }

    internal static class Player
    {
        internal static class TrainingNewPosition
        {
            public static int REL_POSITION, REL_POSITION_VALUE, REL_POSITION_REAL_VALUE, UNK_BYTE_1, UNK_BYTE_2, UNK_BYTE_3, UNK_BYTE_4;
        }
    }
}

namespace FMRTE_Framework
{
    /// <summary>
    /// Where each role's ability lies in a staff member's roles block.
    /// </summary>
    internal static partial class Q_Processor
    {
        internal static class Offsets
        {
            public static int AssistantManagerRoleOffset, CoachRoleOffset, FitCoachRoleOffset, GKCoachRoleOffset, ManagerRoleOffset,
                PhysioRoleOffset, ScoutRoleOffset, ChairmanRoleOffset, DirectorOfFootballRoleOffset, HeadofYouthDevRoleOffset;
        }
    }
}
