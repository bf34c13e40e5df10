using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework
{
    /// <summary>
    /// Memory helper of the training positions: forwards to ProcessManager. A pointer of the game
    /// is 4 bytes.
    /// </summary>
    public static class MemoryManager
    {
        public static byte ReadByte(long address) { return ProcessManager.ReadByte((int)address); }
        public static void WriteByte(byte value, long address) { ProcessManager.WriteByte(value, (int)address); }
        public static int ReadIntPtr(long address) { return ProcessManager.ReadInt32((int)address); }
        public static void WriteIntPtr(int value, long address) { ProcessManager.WriteInt32(value, (int)address); }
    }
}
