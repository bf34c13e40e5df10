using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.Services
{
    /// <summary>
    /// Memory helper of the weather, seasons and wage contributions: forwards to ProcessManager.
    /// </summary>
    internal static partial class MemoryService
    {
        public static byte ReadByte(long address) { return ProcessManager.ReadByte(address); }
        public static void WriteByte(byte value, long address) { ProcessManager.WriteByte(value, address); }
        public static short ReadShort(long address) { return ProcessManager.ReadInt16(address); }
        public static void WriteShort(short value, long address) { ProcessManager.WriteInt16(value, address); }
        public static int ReadInt(long address) { return ProcessManager.ReadInt32(address); }
        public static void WriteInt(int value, long address) { ProcessManager.WriteInt32(value, address); }
        public static uint ReadPointer(long address) { return ProcessManager.ReadUInt32(address); }
        public static void WritePointer(uint value, long address) { ProcessManager.WriteUInt32(value, address); }
        public static string ReadString(long address, bool isPointer) { return Memory.ReadString(address, isPointer); }
    }
}
