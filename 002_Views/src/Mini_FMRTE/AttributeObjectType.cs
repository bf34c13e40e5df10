/*
 * Implicit values 0 to 3, so Player is zero and the default.
 */
namespace Mini_FMRTE
{
    public enum AttributeObjectType
    {
        Player,
        Coach,
        Club,
        Gamer
    }
}
