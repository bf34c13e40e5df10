/*
 * Seasons are numbered 0 to 3, so Spring is the default.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum SeasonType
    {
        Spring = 0,
        Summer = 1,
        Autumn = 2,
        Winter = 3,
    }
}
