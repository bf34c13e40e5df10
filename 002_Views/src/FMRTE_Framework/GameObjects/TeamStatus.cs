/*
 * Null is -1 and the rest run 1 to 7; zero, the default, matches no member.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum TeamStatus
    {
        Null = -1,
        Indispensable = 1,
        FirstTeam = 2,
        SquadRotation = 3,
        Backup = 4,
        HotProspect = 5,
        DecentYoung = 6,
        NotNeeded = 7,
    }
}
