using FMRTE_Framework.DataManagment;

namespace theFM.FM
{
    /// <summary>
    /// Memory helper of the clubs and nations (theFM.FM.Memory): forwards to ProcessManager. A size
    /// argument counts the bytes of the value, lowest byte first.
    /// </summary>
    internal static class Memory
    {
        public static byte ReadByte(long address) { return ProcessManager.ReadByte(address); }
        public static void WriteByte(byte value, long address) { ProcessManager.WriteByte(value, address); }
        public static int ReadInt(long address) { return ProcessManager.ReadInt32(address); }
        public static void WriteInt(int value, long address) { ProcessManager.WriteInt32(value, address); }
        public static uint ReadUInt(long address) { return ProcessManager.ReadUInt32(address); }

        public static int ReadInt(long address, int size) { return FMRTE_Framework.MemoryHandler.Instance.GetValueOfAddress(address, size); }
        public static void WriteByte(long address, byte value, int size) { FMRTE_Framework.MemoryHandler.Instance.SetValueOfAddress(address, value, size); }

        /// <summary>
        /// isPointer: the address holds a pointer to the text.
        /// </summary>
        public static string ReadString(long address, bool isPointer) { return FMRTE_Framework.Memory.ReadString(address, isPointer); }

        /// <summary>
        /// The address holds a pointer to the text, as ReadString(address, true) reads it; writes at
        /// most length characters there.
        /// </summary>
        public static void WriteString(long address, string value, int length) { FMRTE_Framework.Memory.WriteString(address, value, length); }
    }
}
