namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Each count sits right after its address, 4 bytes after for countries, matches and awards.
    /// </summary>
    public class ContinentOffsets
    {
        public static byte AssociationAddress = 0x7C;
        public static byte AssociationName = 0x4C;
        public static byte AssociationShortName = 0x5C;
        public static byte AwardAddress = 0xA8;
        public static byte AwardNumber = 0xAC;
        public static byte ContinentAddress = 0x10;
        public static byte ContinentLength = 0x80;
        public static byte ContinentName = 0x28;
        public static byte ContinentNative = 44;
        public static byte ContinentShortName = 36;
        public static byte CountryAddress = 100;
        public static byte CountryNumber = 104;
        public static byte MatchAddress = 4;
        public static byte MatchNumber = 8;

        /// <summary>
        /// No version in the tree gives these values, so they stay 0.
        /// </summary>
        public static byte ContinentID, ContinentID2, ContinentRowID;

    }
}
