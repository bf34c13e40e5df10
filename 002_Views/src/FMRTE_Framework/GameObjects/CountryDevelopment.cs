/*
 * Numbered 1 to 3 from Developed; the default zero matches no member.
 */
namespace FMRTE_Framework.GameObjects
{
    enum CountryDevelopment
    {
        Developed = 1,
        Developing = 2,
        Undeveloped = 3,
    }
}
