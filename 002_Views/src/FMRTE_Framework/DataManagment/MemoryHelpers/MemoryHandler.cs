using System;
using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework
{
    /// <summary>
    /// Memory helper of the teams (MemoryHandler.Instance): forwards to ProcessManager. A pointer
    /// of the game is 4 bytes.
    /// </summary>
    internal partial class MemoryHandler
    {
        public static readonly MemoryHandler Instance = new MemoryHandler();

        public uint GetPointerValue(long address) { return ProcessManager.ReadUInt32(address); }
        public void SetPointerValue(uint value, long address) { ProcessManager.WriteUInt32(value, address); }
        public byte GetByteByPTR(long address) { return ProcessManager.ReadByte(address); }
        public void SetByteByPTR(byte value, long address) { ProcessManager.WriteByte(value, address); }
        public sbyte GetSByteByPTR(long address) { return ProcessManager.ReadSByte(address); }
        public short GetInt16ByPTR(long address) { return ProcessManager.ReadInt16(address); }
        public short GetShortByPTR(long address) { return ProcessManager.ReadInt16(address); }

        /// <summary>
        /// The flag tells date layouts of other game builds apart; the supported builds store every
        /// date one way.
        /// </summary>
        public DateTime GetDateTime(long address, bool flag) { return ProcessManager.ReadDateTime(address); }

        /// <summary>
        /// A little-endian number of size bytes (1 to 4).
        /// </summary>
        public int GetValueOfAddress(long address, int size)
        {
            byte[] bytes = new byte[4];
            Array.Copy(ProcessManager.ReadBytes(address, size), bytes, size);
            return BitConverter.ToInt32(bytes, 0);
        }

        public void SetValueOfAddress(long address, int value, int size)
        {
            byte[] bytes = new byte[size];
            Array.Copy(BitConverter.GetBytes(value), bytes, size);
            ProcessManager.WriteBytes(bytes, address);
        }
    }
}
