/*
 * Explicit values 0 to 14 are listed out of numeric order, as DC 3 comes before DL 2 and WBR 14
 * before WBL 13.
 */
namespace FMRTE_Framework.GameObjects
{
    enum NewPosition
    {
        GK = 0,
        SW = 1,
        DC = 3,
        DL = 2,
        DR = 4,
        DM = 5,
        WBR = 14,
        WBL = 13,
        ML = 6,
        MC = 7,
        MR = 8,
        AML = 9,
        AMC = 10,
        AMR = 11,
        ST = 12,

        // Position names the position training lists use; the game gives them no value.
        NewPosition_RPR,
        /// <summary>
        /// Counting on from ST's 12, this member is 14 and the one above it 13, the numbers of WBR
        /// and WBL.
        /// </summary>
        NewPosition_DM,
        NewPosition_RPD,
        NewPosition_LE,
        NewPosition_D,
        NewPosition_LD,
        NewPosition_RD,
        NewPosition_WBR,
        NewPosition_DMC,
        NewPosition_WBL,
        NewPosition_RLD,
        NewPosition_DMR,
        NewPosition_DML,
        NewPosition_MR,
        NewPosition_RM
    }
}
