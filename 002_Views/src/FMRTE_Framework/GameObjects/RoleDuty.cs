/*
 * Five duties are numbered 0 to 4, with Defend as zero and the default.
 */
namespace FMRTE_Framework.GameObjects
{
    enum RoleDuty
    {
        Defend = 0,
        Stopper = 1,
        Cover = 2,
        Support = 3,
        Attack = 4
    }
}
