/*
 * Implicit values: GoalKeeper is 0, the default, and NormalPlayer is 1.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum KitPlayerType
    {
        GoalKeeper,
        NormalPlayer
    }
}
