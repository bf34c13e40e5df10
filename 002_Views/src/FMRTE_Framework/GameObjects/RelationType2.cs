/*
 * Other is 0, Legend is 0x4f (79) and EligibleForNation the next number, 80.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum RelationType2
    {
        Other = 0,
        Legend = 0x4f,
        EligibleForNation = 80,
    }
}
