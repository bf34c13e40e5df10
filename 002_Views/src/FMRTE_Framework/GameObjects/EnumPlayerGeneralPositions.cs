/*
 * Twelve codes are numbered 0 to 11 without gaps; WM, listed last, is 11.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum EnumPlayerGeneralPositions
    {
        GK = 0,
        SW = 1,
        CB = 2,
        FB = 3,
        WB = 4,
        DM = 5,
        M = 6,
        AM = 7,
        WG = 8,
        FS = 9,
        TS = 10,
        WM = 11,
    }

}
