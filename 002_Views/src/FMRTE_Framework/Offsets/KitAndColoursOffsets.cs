namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Offsets of a kit record (KitAndColours, and Kit for a nation's kits). No version in the tree gives
    /// their values, so every field stays 0 and the setFM_ methods the version files call set nothing.
    /// </summary>
    public sealed class KitAndColoursOffsets
    {
        public static uint ForeRGB;
        public static uint BackRGB;
        public static uint OutlineRGB;
        public static uint NumberRGB;
        public static uint NumOutlineRGB;
        public static uint Type;
        public static uint Style;
        public static uint NumStyle;
        public static uint PlayerType;
        public static uint Team;

        public static void setDefaultValues() { }
        public static void setFM_10_2_0() { }
    }
}
