/*
 * Seven colours are numbered 1 to 7; the default zero matches no member.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum HairColour
    {
        Blonde = 1,
        LightBrown = 2,
        DarkBrown = 3,
        Red = 4,
        Black = 5,
        Grey = 6,
        Bald = 7,
    }
}
