/*
 * Any is 1, Summer 2 and Winter 3; zero, the default, is unnamed.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum InjurySeason
    {
        Any = 1,
        Summer = 2,
        Winter = 3,
    }
}
