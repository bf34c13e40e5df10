/*
 * Causes are numbered 1 to 9, with Invalid as zero, so an unset field reads Invalid.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum Cause
    {
        Invalid = 0,
        ImpactWithPlayer = 1,
        FallImpact = 2,
        LiftingWeights = 3,
        TurningSharply = 4,
        Sprinting = 5,
        Jumping = 6,
        WearAndTear = 7,
        KickingBall = 8,
        CatchingBall = 9
    }
}
