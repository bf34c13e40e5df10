namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Offsets of a club's loan (debt) record; ClubDebt.cs reads them as HexFieldPosition. No version in
    /// the tree gives their values, so every field stays 0.
    /// </summary>
    public sealed class ClubDebtOffsets
    {
        public static int ClubDebtAmount;
        public static int ClubDebtLoanedFrom;
        public static int ClubDebtEndDate;
        public static int ClubDebtStartDate;
    }
}
