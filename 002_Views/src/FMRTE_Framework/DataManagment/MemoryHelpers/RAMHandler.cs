using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework
{
    /// <summary>
    /// Memory helper of the agents and agreements (reached as Game.RAMHandler): forwards to
    /// ProcessManager. An offset argument is added to the address.
    /// </summary>
    internal partial class RAMHandler
    {
        public byte ByteFromPtr(long address, long offset) { return ProcessManager.ReadByte(address + offset); }
        public sbyte sbyteFromPtr(long address) { return ProcessManager.ReadSByte(address); }
        public void sbyteToPtr(sbyte value, long address) { ProcessManager.WriteSByte(value, address); }
        public int IntFromPtr(long address) { return ProcessManager.ReadInt32(address); }
        public int IntFromPtr(long address, long offset) { return ProcessManager.ReadInt32(address + offset); }
        public void IntToPtr(int value, long address) { ProcessManager.WriteInt32(value, address); }
        public void IntToPtr(long address, int value, long offset) { ProcessManager.WriteInt32(value, address + offset); }
        public uint AddressFromPtr(long address) { return ProcessManager.ReadUInt32(address); }
        public void AddressToPtr(uint value, long address) { ProcessManager.WriteUInt32(value, address); }

        /// <summary>
        /// UTF-16 text at the address, at most maxBytes long.
        /// </summary>
        public string StringFromPtr(long address, int maxBytes) { return ProcessManager.ReadString(address, maxBytes); }
    }
}
