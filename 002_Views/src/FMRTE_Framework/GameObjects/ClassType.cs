/*
 * Internal enum; PlayerAndNonPlayer is 3, the sum of Player 1 and NonPlayer 2.
 */
namespace FMRTE_Framework.GameObjects
{
    enum ClassType
    {
        None = 0,
        Player = 1,
        NonPlayer = 2,
        PlayerAndNonPlayer = 3,
    }
}
