using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.Helpers
{
    /// <summary>
    /// Memory helper of the transfer preferences and tax rules: forwards to ProcessManager.
    /// </summary>
    internal static partial class Pool
    {
        public static byte ReadByte(long address) { return ProcessManager.ReadByte(address); }
        public static void WriteByte(byte value, long address) { ProcessManager.WriteByte(value, address); }
        public static sbyte ReadSbyte(long address) { return ProcessManager.ReadSByte(address); }
        public static void WriteSbyte(sbyte value, long address) { ProcessManager.WriteSByte(value, address); }
        public static short ReadShort(long address) { return ProcessManager.ReadInt16(address); }
        public static void WriteShort(short value, long address) { ProcessManager.WriteInt16(value, address); }
        public static ushort ReadUShort(long address) { return ProcessManager.ReadUInt16(address); }
        public static void WriteUShort(ushort value, long address) { ProcessManager.WriteUInt16(value, address); }
        public static int ReadInt(long address) { return ProcessManager.ReadInt32(address); }
        public static void WriteInt(int value, long address) { ProcessManager.WriteInt32(value, address); }
        public static float ReadFloat(long address) { return ProcessManager.ReadFloat(address); }
        public static void WriteFloat(float value, long address) { ProcessManager.WriteFloat(value, address); }
    }
}
