namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Byte offsets within a transfer record. The project holds no values for this table: the
    /// version method the supported versions call sets nothing (README, "Tables without values").
    /// </summary>
    public sealed class TransferOffsets
    {
        public static void setFM_11_0_0() { }
    }
}
