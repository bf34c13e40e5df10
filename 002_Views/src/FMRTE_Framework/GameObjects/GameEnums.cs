/*
 * Enums for club affiliation kinds, affiliation benefits as bit flags, appearance types and an age
 * rule.
 */
using System;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Values jump from 8 to 16, so 9 to 15 match no named member.
    /// </summary>
    public enum AffiliationType
    {
        NormalAffiliatedClub = 1,
        SubTeam = 2,
        FeederTeam = 3,
        Club_B = 4,
        Club_C = 5,
        Club_2 = 6,
        Club_3 = 7,
        Club_II = 8,
        GoodRelations = 16,
        LikelyFriendly = 17,
    }

    /// <summary>
    /// Bits combine with OR: MoveFreely | PlayFriendlies is 0x12. Bits 0x1, 0x100 and 0x1000 have
    /// no name.
    /// </summary>
    [Flags]
    public enum Benefits
    {
        MoveFreely = 0x00000002,
        PlayersGoOnLoan = 0x00000004,
        FirstOptionToBuy = 0x00000008,
        PlayFriendlies = 0x00000010,
        YouthPlayersTraining = 0x00000020,
        PermanentDeal = 0x000000040,
        SameBoard = 0x00000080,
        MarketingRelations = 0x00002000,
        ScoutingKnowledgeShared = 0x00004000,
        CannotPlayInSameDivision = 0x00008000,

        FinancialHelp = 0x00000200,
        HelpWithFacilities = 0x00000400,
        Renewable = 0x00000800,
    }

    public enum AppearenceType
    {
        AfterLeagueAppearences = 0,
        International = 1,
        PerLeagueAppearence = 2,
        MinimumLeagueGoals = 3,
        Unknown = 4,
        /// <summary>
        /// Members without values continue from Unknown = 4, so FirstTeam is 5 and Starter is 8.
        /// </summary>
        FirstTeam,
        SubstituteOnBench,
        SubstituteCameInto,
        Starter,
    }

    public enum AgeRule
    {
        Over28 = 1,
        Any = 2,
    }
}
