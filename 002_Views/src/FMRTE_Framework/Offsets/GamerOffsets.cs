/*
 * Holds signed offsets for manager fields as public static shorts, with one setter per game
 * version that overwrites them in place. Nothing is held per instance, so whichever setter ran
 * last decides what every reader sees, and the setter for a version has to run before its offsets
 * are read. Negative values lie before the address they are added to, positive ones after it.
 */
namespace FMRTE_Framework.Offsets
{
    public sealed class GamerOffsets
    {
        public static short ManagerAddress = -656;
        public static short SkillsAdress = -648;
        /// <summary>
        /// The five offsets from HomeReputation to PA sit two apart, while the six from
        /// FinancialControl to HandsOnApproach sit one apart.
        /// </summary>
        public static short HomeReputation = -608;
        public static short CurrentReputation = -606;
        public static short WorldReputation = -604;
        public static short CA = -602;
        public static short PA = -600;
        public static short FinancialControl = -151;
        public static short SquadDiscipline = -150;
        public static short ClubPlayerLoyalty = -149;
        public static short TacticalConsistency = -148;
        public static short DomesticPlayerBias = -147;
        public static short HandsOnApproach = -146;
        /// <summary>
        /// The only byte field in the class; every setter keeps it at 0x44.
        /// </summary>
        public static byte AddressUsedInGame = 0x44;
        public static short InternationalCaps = 304;
        public static short U21InternationalCaps = 305;
        public static short InternationalGoals = 306;
        public static short U21InternationalGoals = 307;
        /// <summary>
        /// Only setFM_11_0_0 assigns MediaHandling, and setDefaultValues and setFM_10_2_0 leave it
        /// alone, so calling setFM_11_0_0 and then setDefaultValues keeps it at -226.
        /// </summary>
        public static short MediaHandling = 0;


        public static void setDefaultValues()
        {
            ManagerAddress = -656;
            SkillsAdress = -648;
            HomeReputation = -608;
            CurrentReputation = -606;
            WorldReputation = -604;
            CA = -602;
            PA = -600;
            FinancialControl = -151;
            SquadDiscipline = -150;
            ClubPlayerLoyalty = -149;
            TacticalConsistency = -148;
            DomesticPlayerBias = -147;
            HandsOnApproach = -146;
            AddressUsedInGame = 0x44;
            InternationalCaps = 304;
            U21InternationalCaps = 305;
            InternationalGoals = 306;
            U21InternationalGoals = 307;
        }
        /// <summary>
        /// Matches setDefaultValues except for the four caps and goals offsets, each four higher,
        /// such as InternationalCaps going from 304 to 308.
        /// </summary>
        public static void setFM_10_2_0()
        {
            ManagerAddress = -656;
            SkillsAdress = -648;
            HomeReputation = -608;
            CurrentReputation = -606;
            WorldReputation = -604;
            CA = -602;
            PA = -600;
            FinancialControl = -151;
            SquadDiscipline = -150;
            ClubPlayerLoyalty = -149;
            TacticalConsistency = -148;
            DomesticPlayerBias = -147;
            HandsOnApproach = -146;
            AddressUsedInGame = 0x44;
            InternationalCaps = 308;
            U21InternationalCaps = 309;
            InternationalGoals = 310;
            U21InternationalGoals = 311;
        }
        /// <summary>
        /// Moves the negative offsets further back and the caps offsets forward: ManagerAddress
        /// goes from -656 to -752 (96 back), FinancialControl from -151 to -232 (81 back) and
        /// InternationalCaps from 304 to 324.
        /// </summary>
        public static void setFM_11_0_0()
        {
            ManagerAddress = -752;
            SkillsAdress = -744;
            HomeReputation = -704;
            CurrentReputation = -702;
            WorldReputation = -700;
            CA = -698;
            PA = -696;
            FinancialControl = -232;
            SquadDiscipline = -231;
            ClubPlayerLoyalty = -230;
            TacticalConsistency = -229;
            DomesticPlayerBias = -228;
            HandsOnApproach = -227;
            MediaHandling = -226;
            AddressUsedInGame = 0x44;
            InternationalCaps = 324;
            U21InternationalCaps = 325;
            InternationalGoals = 326;
            U21InternationalGoals = 327;
        }

        /// <summary>
        /// The project holds no values for this version, so the set active before stays
        /// (README, "Tables without values").
        /// </summary>
        public static void setFM_11_2_0()
        {
        }
    }
}
