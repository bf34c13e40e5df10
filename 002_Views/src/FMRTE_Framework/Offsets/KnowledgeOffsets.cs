/*
 * Holds two static byte offsets, Country and Value; setFM_10_2_0 moves Country to 0x8,
 * setDefaultValues restores 0x0, and Value stays 0x18.
 */
using FMRTE_Framework.GameObjects;

namespace FMRTE_Framework.Offsets {
    public sealed class KnowledgeOffsets {
        public static byte Country = 0x0;
        public static byte Value = 0x18;

        public static void setDefaultValues() {
            Country = 0x0;
            Value = 0x18;
        }

        public static void setFM_10_2_0() {
            Country = 0x8;
            Value = 0x18;
        }
    }
}
