/*
 * Seven scopes are numbered 1 to 7 from Club to Competition; zero is unnamed.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum MediaScope
    {
        Club = 1,
        Local = 2,
        Regional = 3,
        National = 4,
        Continental = 5,
        Worldwide = 6,
        Competition = 7,
    }
}
