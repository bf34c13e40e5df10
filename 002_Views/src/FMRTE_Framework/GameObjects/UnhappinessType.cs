/*
 * SlightConcerned is -1 and the rest run 1 to 4; zero matches no member.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum UnhappinessType
    {
        SlightConcerned = -1,
        Concerned = 1,
        Internal = 2,
        Public = 3,
        Alienated = 4,
    }
}
