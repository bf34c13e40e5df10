/*
 * Explicit values run 0 to 0x11 (17) without gaps, then jump to 0x13 (19), 0x16 (22) and 0x26
 * (38); the numbers between have no member.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum ClausuleType
    {
        MinimumFeeRelease = 0,
        RelegationRelease = 1,
        NonPromotionRelease = 2,
        YearlyWageRisePercentage = 3,
        PromotionWageRisePercentage = 4,
        RelegationWageDropPercentage = 5,
        ManagerJobReleaseClausule = 6,
        ReleaseAtAnyTime = 7,
        SellOnFeePercentage = 8,
        SellOnFeeProfitPercentage = 9,
        SeasonalLandmarkGoalBonus = 10,
        OneYearExtensionAfterLeagueGames_FinalSeason = 11,
        MatchHighestEarner = 0xc,
        WageAfterReachingClubCareerLeagueGames = 13,
        TopDivisionPromotionWageRise = 14,
        TopDivisionRelegationWageDrop = 15,
        MinimumFeeRelease_ForgeinClubs = 0x10,
        MinimumFeeRelease_HigherDivisionClubs = 0x11,
        WageAfterReachingIntApps = 0x13,
        OptionalContractExtensionByClub = 0x16,
        WillLeaveAtEndOfContract = 0x26,
        /// <summary>
        /// Transfer and the members after it have no explicit value and count on from 0x26, so
        /// Transfer is 39 and Loan is 46.
        /// </summary>
        Transfer,
        MinimumWage,
        MarketValueOrRelease,
        Salary,
        ForeignCountryComission,
        AwardOrBenefit,
        Bonus,
        Loan,
    }
}
