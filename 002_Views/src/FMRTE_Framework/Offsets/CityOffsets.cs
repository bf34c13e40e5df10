/*
 * Offsets of city fields, kept as public static bytes that any code can reassign for every reader.
 */
namespace FMRTE_Framework.Offsets
{
    public sealed class CityOffsets
    {
        /// <summary>
        /// Values mix hex and decimal: ID 20 is 0x14, Latitude 40 is 0x28 and Altitude 60 is 0x3C.
        /// </summary>
        public static byte Length = 0x44;
        public static byte Name = 0x1C;
        public static byte ID = 20;
        public static byte Latitude = 40;
        public static byte Longitude = 0x2C;
        public static byte Altitude = 60;
        public static byte Atraction = 0x3F;
        public static byte InhabintantsRange = 0x41;
        public static byte Country = 0x24;
        public static byte LocalRegion = 0x38;
        public static byte Weather = 0x30;

        /// <summary>
        /// No version in the tree gives these values, so they stay 0.
        /// </summary>
        public static byte ID2;
        public static byte RowID;

    }
}
