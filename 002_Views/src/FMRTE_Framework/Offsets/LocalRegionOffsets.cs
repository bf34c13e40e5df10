/*
 * Keeps, as mutable static bytes, the offsets used to read a local region's ID, name, population,
 * nation and language.
 */
namespace FMRTE_Framework.Offsets
{
    public sealed class LocalRegionOffsets
    {
        public static void setDefaultValues() { }
        public static void setFM_10_2_0() { }

        public static byte ID = 0x14;
        public static byte Name = 0x1C;
        public static byte Population = 0x34;
        public static byte Nation = 0x2C;
        public static byte Language = 0x30;
    }
}
