/*
 * Rates run 1 to 3 from Slow to Fast; zero has no name.
 */
namespace FMRTE_Framework.GameObjects
{
    enum PitchDeteriorationRate
    {
        Slow = 1,
        Normal = 2,
        Fast = 3,
    }
}
