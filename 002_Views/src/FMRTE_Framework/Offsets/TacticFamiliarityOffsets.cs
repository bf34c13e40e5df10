/*
 * Holds the positions of eight tactic familiarity values as static fields that stay 0 until
 * setFM_11_0_0 runs. That setter places them 4 bytes apart, from Formation at 0 through Width at
 * 0x1c (28).
 */
namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Repesents the offsets used to acquire tactic familiarity information
    /// </summary>
    public sealed class TacticFamiliarityOffsets
    {
        public static byte Formation;
        public static byte Mentality;
        public static byte PassingStyle;
        public static byte CreativeFreedom;
        public static byte ClosingDown;
        public static byte Marking;
        public static byte Tempo;
        public static byte Width;

        public static void setFM_11_0_0()
        {
            Formation = 0x0;
            Mentality = 0x4;
            PassingStyle = 0x8;
            CreativeFreedom = 0xc;
            ClosingDown = 0x10;
            Marking = 0x14;
            Tempo = 0x18;
            Width = 0x1c;
        }
    }
}
