/*
 * Kinds of owner an attribute targets; they pick the label lookup path.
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
