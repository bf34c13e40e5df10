namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Byte offsets within a player-staff record. The project holds no values for this table:
    /// the version methods the supported versions call set nothing (README, "Tables without
    /// values").
    /// </summary>
    public sealed class PlayerStaffOffsets
    {
        public static void setDefaultValues() { }
        public static void setFM_10_2_0() { }
        public static void setFM_11_0_0() { }

        public static short AddressUsedInGame;
    }
}
