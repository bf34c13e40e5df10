using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// A player's abilities and asking price, read from the player's record each time.
    /// </summary>
    internal sealed class PlayerCache
    {
        private readonly Player player;

        public PlayerCache(Player player)
        {
            this.player = player;
        }

        public short CurrentAbility
        {
            get { return ProcessManager.ReadInt16(player.MemoryAddress + PlayerOffsets.Ca); }
            set { ProcessManager.WriteInt16(value, player.MemoryAddress + PlayerOffsets.Ca); }
        }

        public short PotentialAbility
        {
            get { return ProcessManager.ReadInt16(player.MemoryAddress + PlayerOffsets.Pa); }
            set { ProcessManager.WriteInt16(value, player.MemoryAddress + PlayerOffsets.Pa); }
        }

        public int AskingPrice
        {
            get { return ValueConverter.FromGameValue(ProcessManager.ReadInt32(player.MemoryAddress + PlayerOffsets.AskValue), true); }
        }
    }
}
