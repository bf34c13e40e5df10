using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.Services
{
    /// <summary>
    /// Memory helper of the weather, seasons and wage contributions: forwards to ProcessManager.
    /// </summary>
    public static class MemoryService
    {
        public static byte ReadByte(long address) { return ProcessManager.ReadByte((int)address); }
        public static void WriteByte(byte value, long address) { ProcessManager.WriteByte(value, (int)address); }
        public static short ReadShort(long address) { return ProcessManager.ReadInt16((int)address); }
        public static void WriteShort(short value, long address) { ProcessManager.WriteInt16(value, (int)address); }
        public static int ReadInt(long address) { return ProcessManager.ReadInt32((int)address); }
        public static void WriteInt(int value, long address) { ProcessManager.WriteInt32(value, (int)address); }
        public static uint ReadPointer(long address) { return ProcessManager.ReadUInt32((int)address); }
        public static void WritePointer(uint value, long address) { ProcessManager.WriteUInt32(value, (int)address); }
        public static string ReadString(long address, bool isPointer) { return Memory.ReadString(address, isPointer); }
    }
}
