/*
 * Male is 0 and so the default; Female is 1.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum PersonSex
    {
        Male = 0,
        Female = 1,
    }
}
