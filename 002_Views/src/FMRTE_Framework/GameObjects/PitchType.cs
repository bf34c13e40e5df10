/*
 * Seven pitch kinds are numbered 1 to 7; zero, the default, is unnamed.
 */
namespace FMRTE_Framework.GameObjects
{
    enum PitchType
    {
        Grass = 1,
        ArtificialTurf = 2,
        Hybrid = 3,
        Mud = 4,
        Sand = 5,
        Clay = 6,
        Other = 7,
    }
}
