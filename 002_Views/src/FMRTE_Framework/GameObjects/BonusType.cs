/*
 * Bonus kinds keyed by number; 5 and 7 have no member, and Unknown is 9.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum BonusType
    {
        AppearanceFee = 0,
        GoalBonus = 1,
        CleanSheetBonus = 2,
        TeamOfYear = 3,
        TopGoalscorerBonusDivision = 4,
        AvoidRelegation = 6,
        UnusedSubstituteFee = 8,
        Unknown = 9
    }
}
