using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.Helpers
{
    /// <summary>
    /// Memory helper of the player clauses: forwards to ProcessManager.
    /// </summary>
    public static class NUManager
    {
        public static byte ReadByte(long address) { return ProcessManager.ReadByte((int)address); }
        public static sbyte ReadSByte(long address) { return ProcessManager.ReadSByte((int)address); }
        public static void WriteSByte(sbyte value, long address) { ProcessManager.WriteSByte(value, (int)address); }
        public static int ReadInt(long address) { return ProcessManager.ReadInt32((int)address); }
        public static void WriteInt(int value, long address) { ProcessManager.WriteInt32(value, (int)address); }
        public static uint ReadUInt(long address) { return ProcessManager.ReadUInt32((int)address); }
        public static void WriteUInt(uint value, long address) { ProcessManager.WriteUInt32(value, (int)address); }
    }

    /// <summary>
    /// Address helper of the player clauses. The memory layer reads absolute addresses, so an
    /// object's offset is its address.
    /// </summary>
    public static class MemHelper
    {
        public static long offsetMemory(long offset) { return offset; }
    }
}
