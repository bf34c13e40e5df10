namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Repesents the offsets used to acquire national agreement information
    /// </summary>
    public sealed class AgreementOffsets
    {
        /// <summary>
        /// Fixed offsets within an agreement object; nothing here switches them per version.
        /// </summary>
        public static byte ID = 20;
        public static byte Name = 28;

        /// <summary>
        /// No version in the tree gives these values, so they stay 0.
        /// </summary>
        public static byte ID2, RowID;
    }
}
