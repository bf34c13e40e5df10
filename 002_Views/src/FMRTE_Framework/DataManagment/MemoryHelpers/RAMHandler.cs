using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework
{
    /// <summary>
    /// Memory helper of the agents and agreements (reached as Game.RAMHandler): forwards to
    /// ProcessManager. An offset argument is added to the address.
    /// </summary>
    public class RAMHandler
    {
        public byte ByteFromPtr(long address, long offset) { return ProcessManager.ReadByte((int)(address + offset)); }
        public sbyte sbyteFromPtr(long address) { return ProcessManager.ReadSByte((int)address); }
        public void sbyteToPtr(sbyte value, long address) { ProcessManager.WriteSByte(value, (int)address); }
        public int IntFromPtr(long address) { return ProcessManager.ReadInt32((int)address); }
        public int IntFromPtr(long address, long offset) { return ProcessManager.ReadInt32((int)(address + offset)); }
        public void IntToPtr(int value, long address) { ProcessManager.WriteInt32(value, (int)address); }
        public void IntToPtr(long address, int value, long offset) { ProcessManager.WriteInt32(value, (int)(address + offset)); }
        public uint AddressFromPtr(long address) { return ProcessManager.ReadUInt32((int)address); }
        public void AddressToPtr(uint value, long address) { ProcessManager.WriteUInt32(value, (int)address); }

        /// <summary>
        /// UTF-16 text at the address, at most maxBytes long.
        /// </summary>
        public string StringFromPtr(long address, int maxBytes) { return ProcessManager.ReadString((int)address, maxBytes, System.Text.Encoding.Unicode); }
    }
}
