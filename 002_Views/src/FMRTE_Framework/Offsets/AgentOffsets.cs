namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Offsets of agent fields. All stay 0 until setFM_11_0_0 runs, and no method resets them.
    /// </summary>
    public sealed class AgentOffsets
    {
        public static byte Born = 0;
        public static byte FirstName = 0;
        public static byte LastName = 0;
        public static byte Nickname = 0;
        public static byte Nationality = 0;
        public static byte ClientList = 0;
        public static byte Based = 0;
        public static byte Patience = 0;
        public static byte AgentFeeDemands = 0;
        public static byte WillingnessToToutPlayers = 0;
        public static byte AddressUsedInGame = 0;
        public static byte Id = 0;
        public static byte Relations = 0;
        /// <summary>
        /// No version in the tree gives this value, so it stays 0.
        /// </summary>
        public static byte RelationsTotal = 0;
        /// <summary>
        /// The day an agent's birth date is counted from. No version in the tree gives it, so it
        /// stays default(DateTime).
        /// </summary>
        public static System.DateTime BaseDate;


        public static void setFM_11_0_0()
        {
            // Relations at 0x6C lies between Nationality and ClientList. Every offset, up to 0xB0,
            // fits in a byte.
            AgentOffsets.Born = 0x34;
            AgentOffsets.FirstName = 0x50;
            AgentOffsets.LastName = 0x54;
            AgentOffsets.Nickname = 0x58;
            AgentOffsets.Nationality = 0x64;
            AgentOffsets.ClientList = 0x74;
            AgentOffsets.Based = 0x84;
            AgentOffsets.Patience = 0x94;
            AgentOffsets.AgentFeeDemands = 0x95;
            AgentOffsets.WillingnessToToutPlayers = 0x97;
            AgentOffsets.AddressUsedInGame = 0x9C;
            AgentOffsets.Id = 0xB0;
            AgentOffsets.Relations = 0x6C;
        }
    }
}
