/*
 * Holds the byte offsets of each field inside one staff record as mutable static values, so all
 * readers share one layout at a time. Each of the three setters overwrites every offset field that
 * has an initializer, switching the whole layout at once. The fields without initializers are
 * assigned by none of the setters. A setter has to run before any record is read under its layout,
 * and calling another setter later replaces the layout for every reader.
 */
namespace FMRTE_Framework.Offsets
{
    public sealed class StaffOffsets
    {
        /// <summary>
        /// SkillsAdress and KnowledgeTotal share the value 8 in the initial layout, so their
        /// offsets do not mark separate slots of one field list.
        /// </summary>
        public static byte SkillsAdress = 8;

        public static byte KnowledgeTotal = 8;

        public static byte KnowledgeAddress = 32;

        public static byte HomeReputation = 48;

        public static byte CurrentReputation = 50;

        public static byte WorldReputation = 52;

        public static byte CurrentCoachingAbility = 54;

        public static byte PotentialCoachingAbility = 56;

        public static byte AddressUsedInGame = 68;

        public static byte Id = 88;

        /// <summary>
        /// These offsets are typed short where a layout needs values beyond the byte limit of 255;
        /// for example setFM_10_2_0 moves NationalTeam from 188 to 288.
        /// </summary>
        public static short FirstName = 112;

        public static short LastName = 116;

        public static short Nickname = 120;

        public static byte CityOfBirth = 132;

        public static byte Nationality = 136;

        public static byte PersonalityAttributes = 156;

        public static byte RelationsAddress = 160;

        public static byte DateOfBirth = 176;

        public static short NationalTeam = 188;

        public static short Team = 192;

        public static short StaffRolesAddress = 196;

        public static byte ContractPointer = 236;

        /// <summary>
        /// The four cap and goal counts are adjacent single bytes, 304 to 307 here, so moving the
        /// block means shifting all four together.
        /// </summary>
        public static short InternationalCaps = 304;

        public static short U21InternationalCaps = 305;

        public static short InternationalGoals = 306;

        public static short U21InternationalGoals = 307;

        public static short NationJobType = 311;

        public static short JobType = 312;

        /// <summary>
        /// StaffLength is the full record size and stays above every other offset in each layout
        /// (320 here, 324 and 340 in the setters).
        /// </summary>
        public static short StaffLength = 320;

        /// <summary>
        /// The four formation bytes sit in a row from 60 to 63, and every layout keeps them at
        /// those offsets.
        /// </summary>
        public static byte PreferedFormation = 60;

        public static byte SecondPreferedFormation = 61;

        public static byte DefensiveFormation = 62;

        public static byte AttackingFormation = 63;

        public static byte Tendencies = 44;

        /// <summary>
        /// Size of one record of the tendencies list; the project holds no value for it.
        /// </summary>
        public static byte TendencySize;

        /// <summary>
        /// The staff kind byte the club's staff lists read; the project holds no value for it.
        /// </summary>
        public static byte StaffType;

        /// <summary>
        /// The flag byte that marks a person the game generated (a regen); the project holds no value for it.
        /// </summary>
        public static byte Regen;

        /// <summary>
        /// Assigns exactly the values the field initializers give, so calling it after another
        /// setter restores the startup layout.
        /// </summary>
        public static void setDefaultValues()
        {
            SkillsAdress = 8;
            KnowledgeTotal = 8;
            KnowledgeAddress = 32;
            HomeReputation = 48;
            CurrentReputation = 50;
            WorldReputation = 52;
            CurrentCoachingAbility = 54;
            PotentialCoachingAbility = 56;
            AddressUsedInGame = 68;
            Id = 88;
            FirstName = 112;
            LastName = 116;
            Nickname = 120;
            CityOfBirth = 132;
            Nationality = 136;
            PersonalityAttributes = 156;
            RelationsAddress = 160;
            DateOfBirth = 176;
            NationalTeam = 188;
            Team = 192;
            StaffRolesAddress = 196;
            ContractPointer = 236;
            InternationalCaps = 304;
            U21InternationalCaps = 305;
            InternationalGoals = 306;
            U21InternationalGoals = 307;
            NationJobType = 311;
            JobType = 312;
            StaffLength = 320;
            PreferedFormation = 60;
            SecondPreferedFormation = 61;
            DefensiveFormation = 62;
            AttackingFormation = 63;
            Tendencies = 44;
        }


        /// <summary>
        /// Against the defaults, the name block moves from 112 to 148 and the team pair from
        /// 188/192 to 288/292, while DateOfBirth moves back to 124. KnowledgeTotal drops to 4 and
        /// StaffLength grows by 4 to 324.
        /// </summary>
        public static void setFM_10_2_0()
        {
            SkillsAdress = 8;
            KnowledgeTotal = 4;
            KnowledgeAddress = 32;
            HomeReputation = 48;
            CurrentReputation = 50;
            WorldReputation = 52;
            CurrentCoachingAbility = 54;
            PotentialCoachingAbility = 56;

            AddressUsedInGame = 68;
            Id = 88;
            FirstName = 148;
            LastName = 152;
            Nickname = 156;
            CityOfBirth = 164;
            Nationality = 168;
            PersonalityAttributes = 172;
            RelationsAddress = 176;
            DateOfBirth = 124;
            NationalTeam = 288;
            Team = 292;

            // StaffRolesAddress comes 4 bytes after Team here (292 to 296), matching the gap in
            // the default layout (192 to 196).
            StaffRolesAddress = 296;

            ContractPointer = 216;
            InternationalCaps = 308;
            U21InternationalCaps = 309;
            InternationalGoals = 310;
            U21InternationalGoals = 311;
            NationJobType = 314;
            JobType = 315;
            StaffLength = 324;
            PreferedFormation = 60;
            SecondPreferedFormation = 61;
            DefensiveFormation = 62;
            AttackingFormation = 63;
            Tendencies = 44;
        }


        /// <summary>
        /// Uses the setFM_10_2_0 layout but moves the names up another 4 bytes to 152, and the team
        /// fields up to 300/304. StaffLength reaches 340.
        /// </summary>
        public static void setFM_11_0_0()
        {
            SkillsAdress = 8;
            KnowledgeTotal = 4;
            KnowledgeAddress = 32;
            HomeReputation = 48;
            CurrentReputation = 50;
            WorldReputation = 52;
            CurrentCoachingAbility = 54;
            PotentialCoachingAbility = 56;
            Tendencies = 44;
            PreferedFormation = 60;
            SecondPreferedFormation = 61;
            DefensiveFormation = 62;
            AttackingFormation = 63;
            AddressUsedInGame = 68;
            Id = 88;
            FirstName = 152;
            LastName = 156;
            Nickname = 160;
            CityOfBirth = 168;
            Nationality = 172;
            PersonalityAttributes = 176;
            RelationsAddress = 180;
            DateOfBirth = 124;
            NationalTeam = 300;
            Team = 304;
            // Unlike the other layouts, StaffRolesAddress sits 8 bytes after Team rather than 4
            // (304 to 312).
            StaffRolesAddress = 312;
            ContractPointer = 220;
            InternationalCaps = 324;
            U21InternationalCaps = 325;
            InternationalGoals = 326;
            U21InternationalGoals = 327;
            NationJobType = 330;
            JobType = 331;
            StaffLength = 340;
        }
    }
}
