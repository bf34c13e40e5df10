/*
 * Invalid is zero; values rise from PotentiallyCareerThreatening at 1 to WalkingWounded at 5.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum Seriousness
    {
        Invalid = 0,
        PotentiallyCareerThreatening = 1,
        SeriousInjury = 2,
        ModerateInjury = 3,
        MinorInjury = 4,
        WalkingWounded = 5,
    }

}
