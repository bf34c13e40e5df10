using FMRTE_Framework.GameObjects;

namespace FMRTE_Framework
{
    /// <summary>
    /// Names the game objects give to layout values and fixed numbers. Where the project's offset
    /// tables hold the value, the name reads it from there; the others have no value in the
    /// project (README, "Tables without values").
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Stand-in for the program's hidden constants: the program keeps these numbers out of
        /// the reader's sight, and none is decoded here. Each lookup answers with its own id.
        /// </summary>
        public static int GetValue(int id)
        {
            return id;
        }

        /// <summary>
        /// The players list's columns a sort can ask for by name.
        /// </summary>
        public const string PlayerColumnPositions = nameof(Player.Positions);
        public const string PlayerColumnInformation = nameof(Player.Information);

        /// <summary>
        /// The attribute a saved filter stores a check box's state in; the filter loaders read any
        /// attribute's value.
        /// </summary>
        public static class NameConstants
        {
            public const string CHECKBOX_CHECKED = "value";
        }

        public static string ClubLogosFolder;
        public static int MaxTeams;
        public static int COLLECTION_CAPACITY;
        public static int MAX_STRING_LENGTH;

        internal static class PersonType
        {
            public static short Player;
            public static short NoStaff;
        }

        internal static class PlayerOffsets
        {
            public static int TEAM_ID { get { return Offsets.PlayerOffsets.TeamAddress; } }
            public static int PERSON_ADDRESS { get { return Offsets.PlayerOffsets.AddressUsedInGame; } }
            public static int ATTRIBUTES { get { return Offsets.PlayerOffsets.SkillsAddress; } }
            public static int INJURY_PARENT { get { return Offsets.PlayerOffsets.InjuryAddress; } }
            public static uint BAN_NUMBER { get { return (uint)Offsets.PlayerOffsets.BanFromAddress; } }
            public static int VALUE_PROPERTY { get { return Offsets.PlayerOffsets.Value; } }
            public static int JOIN_CLUB_DATE_PROPERTY { get { return Offsets.PlayerOffsets.DateJoinedClub; } }
            public static int JOIN_COUNTRY_PROPERTY { get { return Offsets.PlayerOffsets.DateJoinedCountry; } }
            public static int MATCH_SHARPNESS_PROPERTY { get { return Offsets.PlayerOffsets.Fitness; } }
            public static int CONDITION_PROPERTY { get { return Offsets.PlayerOffsets.Condition; } }
            public static int JADEDNESS_PROPERTY { get { return Offsets.PlayerOffsets.Jadeness; } }
            public static int HEIGHT_PROPERTY { get { return Offsets.PlayerOffsets.Height; } }
            public static int WEIGHT_PROPERTY { get { return Offsets.PlayerOffsets.Weight; } }
            public static int MORALE_PROPERTY { get { return Offsets.PlayerOffsets.Morale; } }
            public static int WORLD_REPUTATION_PROPERTY { get { return Offsets.PlayerOffsets.WorldReputation; } }
            public static int CURRENT_REPUTATION_PROPERTY { get { return Offsets.PlayerOffsets.CurrentReputation; } }
            public static int HOME_REPUTATION_PROPERTY { get { return Offsets.PlayerOffsets.HomeReputation; } }
            public static int PREFERRED_GENERAL_MOVEMENTS { get { return Offsets.PlayerOffsets.PreferedMoves; } }
            public static int DECLARED_NATIONAL_TEAM { get { return Offsets.PlayerOffsets.DeclaredForNation; } }

            public static int INJURY_FLAG;
            public static uint INJURY_OBJECT_SIZE;
            public static int MAX_INJURIES;
            public static int BAN_FLAG;
            public static int BAN_OBJECT_SIZE;
            public static int AGENT_ADDRESS;
            public static int INTERESTED_CLUBS;
            public static uint LIVED_COUNTIES;
            public static int AVERAGE_GRADES;
            public static int CA_AVERAGE_GRADES;
            public static int FUTURE_TRANSFER_STATUS;
        }

        internal static class CareerOffsets
        {
            /// <summary>
            /// The national team pointer lies this far before the club team pointer.
            /// </summary>
            public static int NATIONAL_TEAM { get { return Offsets.StaffOffsets.Team - Offsets.StaffOffsets.NationalTeam; } }

            public static int HAS_LOAN_CONTRACT_ADDRESS;
        }

        /// <summary>
        /// Offsets from the address a player is known by in the game.
        /// </summary>
        internal static class StaticAndDynamicOffsets
        {
            public static readonly PersonOffset PERSON_PARENT = new PersonOffset(() => Offsets.PlayerOffsets.ContractAddress);
            public static readonly PersonOffset HasFutureContract = new PersonOffset(() => Offsets.PlayerOffsets.FutureContractAddress);
            public static readonly PersonOffset LivedInCountries = new PersonOffset(null);

            public static bool HasLoanContractDynamicAddress;
        }

        internal static class GeneralValues
        {
            public const int POINTER_SIZE = 4;
            public const int NOT_FOUND = -1;

            public static int PlayerContractStructSize;
            public static int MAX_NUMBER_ADDRESS;
            public static byte CONTRACT_FLAG;
            public static int EMPTY_VALUE;
            public static int MATCH_SHARPNESS_FACTOR;
            public static int CONDITION_FACTOR;
            public static int CONDITION_POINTS;
        }

        internal enum InformationValues
        {
            HIDDEN_ATTRIBUTES,
            CURRENT_INFORMATION,
            DECLARED_FOR_NATION,
            INTERNATIONAL_RETIREMENT,
            BANNED,
            INJURED
        }

        internal enum ArchivementsIds
        {
            WONDERKID
        }

        internal static class ContractOffsets
        {
            public static int STRUCT_OFFSET { get { return Offsets.ContractOffsets.STRUCT_OFFSET; } }
            public static int CONTRACT_FLAG { get { return Offsets.ContractOffsets.CONTRACT_FLAG; } }
        }

        internal static class CountriesLivedInOffsets
        {
            public static uint LIVEDIN_OBJECT_SIZE;
            public static int MAX_COUNTRIES;
        }

        internal static class SquadNumberOffsets
        {
            public static int INTERNATIONAL_ARCHIVAL_ADDRESS;
        }
    }

    /// <summary>
    /// A field of a player record, counted from the address the player is known by in the game.
    /// </summary>
    internal sealed class PersonOffset
    {
        private readonly System.Func<int> playerOffset;

        public PersonOffset(System.Func<int> playerOffset)
        {
            this.playerOffset = playerOffset;
        }

        /// <summary>
        /// 0 for a field the tables give no offset for.
        /// </summary>
        public short GetOffset(Player player)
        {
            if (playerOffset == null)
                return 0;
            return (short)(playerOffset() - Offsets.PlayerOffsets.AddressUsedInGame);
        }
    }
}
