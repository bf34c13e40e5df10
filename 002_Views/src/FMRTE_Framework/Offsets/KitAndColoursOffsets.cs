namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Offsets of a kit record (KitAndColours, and Kit for a nation's kits). No version in the tree gives
    /// their values, so every field stays 0 and the setFM_ methods the version files call set nothing.
    /// </summary>
    public sealed class KitAndColoursOffsets
    {
        public static int ForeRGB;
        public static int BackRGB;
        public static int OutlineRGB;
        public static int NumberRGB;
        public static int NumOutlineRGB;
        public static int Type;
        public static int Style;
        public static int NumStyle;
        public static int PlayerType;

        public static void setDefaultValues() { }
        public static void setFM_10_2_0() { }
    }
}
