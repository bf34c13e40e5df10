/*
 * Sixteen codes are numbered 0 to 15; a shared name need not share a number, as FS is 9 in
 * EnumPlayerGeneralPositions and 14 here.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum EnumPlayerPositions
    {
        GK = 0,
        SW = 1,
        DL = 2,
        DC = 3,
        DR = 4,
        WBL = 5,
        WBR = 6,
        DMC = 7,
        ML = 8,
        MC = 9,
        MR = 10,
        AML = 11,
        AMC = 12,
        AMR = 13,
        FS = 14,
        TS = 15
    }

}
