using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework
{
    /// <summary>
    /// Memory helper of the player unhappiness: forwards to ProcessManager.
    /// </summary>
    public static class GameHelper
    {
        public static int ReadInt(long address) { return ProcessManager.ReadInt32((int)address); }
        public static void WriteInt(int value, long address) { ProcessManager.WriteInt32(value, (int)address); }
        public static short ReadShort(long address) { return ProcessManager.ReadInt16((int)address); }
        public static ushort ReadUShort(long address) { return ProcessManager.ReadUInt16((int)address); }
        public static int ReadSByteToInt(long address) { return ProcessManager.ReadSByte((int)address); }
        public static void WriteSByte(sbyte value, long address) { ProcessManager.WriteSByte(value, (int)address); }
    }
}
