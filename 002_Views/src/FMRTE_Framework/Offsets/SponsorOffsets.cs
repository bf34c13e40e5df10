namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Offsets of a club's sponsor record. No version in the tree gives their values, so every field stays
    /// 0 and the setFM_ methods the version files call set nothing.
    /// </summary>
    public sealed class SponsorOffsets
    {
        public static int SponsorType;
        public static int SponsorEndDate;
        public static int SponsorValue;

        public static void setDefaultValues() { }
        public static void setFM_10_2_0() { }
    }
}
