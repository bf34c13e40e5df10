/*
 * Keeps league and standings offsets as mutable static fields that every reader shares, so
 * whichever of setDefaultValues, setFM_10_2_0 or setFM_11_0_0 ran last decides the values in
 * effect. The field initializers equal setDefaultValues, so the default layout applies before any
 * setter runs. Each setter assigns every byte field, so switching between them leaves nothing from
 * an earlier call. The int competition constants and the int and bool fields declared further down
 * are never touched by these setters.
 */
using FMRTE_Framework.GameObjects;

namespace FMRTE_Framework.Offsets {
    public sealed class LeagueOffsets {
        public static byte Id = 0x14; //i4
        public static byte Name = 0x3C; //str
        public static byte Continent = 0x48;
        public static byte Nation = 0x4C;
        public static byte Reputation = 0x6C;

        /// <summary>
        /// 0xDc is the same value as 0xDC (220), because hex digits are not case-sensitive.
        /// </summary>
        public static byte StandingsAddress = 0xDc;

        public static byte StandingsTmp = 0x30;

        public static byte TeamAddress = 0x00;
        public static byte Position = 0x04;
        /// <summary>
        /// In this default layout the game counts sit one byte apart (0x19 to 0x1C), while goals
        /// and points step by two: GoalsScored 0x1E, GoalsAllowed 0x20, TotalPts 0x22.
        /// </summary>
        public static byte GamesPlayed = 0x19;
        public static byte GamesWon = 0x1A;
        public static byte GamesDraws = 0x1B;
        public static byte GamesLost = 0x1C;
        public static byte GoalsScored = 0x1E;
        public static byte GoalsAllowed = 0x20;
        public static byte TotalPts = 0x22;

        /// <summary>
        /// These are int rather than byte because both values are far above 255; no setter here
        /// changes them.
        /// </summary>
        public static int GROUP_COMPETITION_VALUE = 0x1C60E44;
        public static int NORMAL_COMPETITION_VALUE = 0x1C5340C;

        public static byte StandingLength = 88;

        /// <summary>
        /// Holds 48 (0x30), the same value as StandingsListAddress and, under every setter except
        /// setFM_11_0_0, StandingsTmp.
        /// </summary>
        public static byte GroupAddress = 48;

        public static byte GroupsListAddress = 64;
        public static byte NumberOfGroups = 68;

        public static byte NumberOfTeams = 52;
        public static byte StandingsListAddress = 48;

        /// <summary>
        /// Offsets and constants League.cs reads that no version in the tree gives: they stay 0 (false).
        /// InternationalFriendliesID and InternationalCompetitionsID are filled in by League.LeagueType.
        /// </summary>
        public static int ID2, RowID, NameLength, PreviousReputation, IsDlc, CommunityFlag;
        public static int DayDate_OFFSET, fkEleByte_OFFSET, Element_OFFSET, Elenment2_OFFSET, MostSelected_OFFSET, Group_OFFSET, GroupID_OFFSET;
        public static int BackgroundColor_OFFSET, ForegroundColor_OFFSET, TrimColor_OFFSET, WinterBallColor_OFFSET, StartDate_OFFSET, EndDate_OFFSET, ExtraPrize_OFFSET;
        public static int DefaultContinent, DefaultNation, DefaultForeignCountry, DefaultNbrDays, LengthDays, DefaulOffsetDays, OffsetMultiplier, DefaultLevelInDay;
        public static int DefaultGroupNumber, DefaultYear_M_20, DefaultMonth, DefaultDay, DefaultNumberPrize_M_1, DefaultNullLength, DefaultIndexPrize, DefaultOffsetMultiplierBall, DefaultNewNumber;
        public static int GroupName, InternationalFriendliesID, InternationalCompetitionsID, NumberOfDayInSeason, MAX_NUMBER_OF_STAGE, MaxGroupId, DefaultIdExtraPrize, ExtraPrizeFlag;
        public static bool IsMultiIterration;


        public static void setDefaultValues() {
            Id = 0x14;
            Name = 0x3C;
            Continent = 0x48;
            Nation = 0x4C;
            Reputation = 0x6C;

            StandingsAddress = 0xDc;
            StandingsTmp = 0x30;

            TeamAddress = 0x00;
            Position = 0x04;
            GamesPlayed = 0x19;
            GamesWon = 0x1A;
            GamesDraws = 0x1B;
            GamesLost = 0x1C;
            GoalsScored = 0x1E;
            GoalsAllowed = 0x20;
            TotalPts = 0x22;

            StandingLength = 88;

            GroupAddress = 0x30;

            GroupsListAddress = 0x40;
            NumberOfGroups = 0x44;
            NumberOfTeams = 0x34;
            StandingsListAddress = 48;
        }

        /// <summary>
        /// This setter differs from setDefaultValues only in the standings row. The game counts
        /// move up to 0x1F to 0x22, while goals and points move down to 0x18, 0x1A and 0x1C, so the
        /// two groups trade places.
        /// </summary>
        public static void setFM_10_2_0() {
            Id = 0x14;
            Name = 0x3C;
            Continent = 0x48;
            Nation = 0x4C;
            Reputation = 0x6C;

            StandingsAddress = 0xDc;
            StandingsTmp = 0x30;

            TeamAddress = 0x00;
            Position = 0x04;
            GamesPlayed = 0x1F;
            GamesWon = 0x20;
            GamesDraws = 0x21;
            GamesLost = 0x22;
            GoalsScored = 0x18;
            GoalsAllowed = 0x1A;
            TotalPts = 0x1C;

            StandingLength = 88;

            GroupAddress = 0x30;

            GroupsListAddress = 0x40;
            NumberOfGroups = 0x44;
            NumberOfTeams = 0x34;
            StandingsListAddress = 48;
        }

        /// <summary>
        /// This setter keeps setFM_10_2_0's row layout but moves Name to 0x40, Continent to 0x54
        /// and Nation to 0x58. StandingsTmp becomes 0x34, StandingsAddress 0xE8, and
        /// GroupsListAddress and NumberOfGroups move to 0x48 and 0x4C. Reputation becomes 0x34,
        /// which equals both StandingsTmp and NumberOfTeams here.
        /// </summary>
        public static void setFM_11_0_0() {
            Id = 0x14;
            StandingsTmp = 0x34;
            Name = 0x40;
            Continent = 0x54;
            Nation = 0x58;
            Reputation = 0x34;

            StandingsAddress = 0xE8;

            TeamAddress = 0x00;
            Position = 0x04;
            GamesPlayed = 0x1F;
            GamesWon = 0x20;
            GamesDraws = 0x21;
            GamesLost = 0x22;
            GoalsScored = 0x18;
            GoalsAllowed = 0x1A;
            TotalPts = 0x1C;

            GroupAddress = 0x30;
            StandingsListAddress = 48;
            NumberOfTeams = 52;
            GroupsListAddress = 0x48;
            NumberOfGroups = 0x4C;
            StandingLength = 88;
        }
    }
}
