namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Byte offsets within an injury record. The project holds no values for this table: the
    /// version method the supported versions call sets nothing (README, "Tables without values").
    /// </summary>
    public sealed class InjuryOffsets
    {
        public static void setFM_11_1_0() { }
    }
}
