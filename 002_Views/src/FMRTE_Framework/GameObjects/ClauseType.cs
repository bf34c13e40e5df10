/*
 * Values are implicit, 0 for SellOnClause through 9, so reordering members renumbers them.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum ClauseType
    {
        SellOnClause,
        PlayerBuyBack,
        AppearenceMoney,
        Unknown,
        SalaryClub,
        WorkingWithYouthClub,
        Win,
        Draw,
        PlayerReservesFromPlayingForFirstTeam,
        PlayerHoldersPercentage
    }
}
