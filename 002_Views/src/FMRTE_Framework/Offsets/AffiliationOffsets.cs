using FMRTE_Framework.GameObjects;

namespace FMRTE_Framework.Offsets {
    public sealed class AffiliationOffsets {

        public static byte ParentClub = 4;
        public static byte FeederClub = 8;
        public static byte AnnualPayment = 12;
        public static byte Benefits = 16;
        public static byte StartDate = 24;

        public static byte BenefitType = 48;

        /// <summary>
        /// No version in the tree gives this value, so it stays 0.
        /// </summary>
        public static byte Type;


    }
}
