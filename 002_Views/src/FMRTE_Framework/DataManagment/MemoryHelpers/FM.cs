using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework
{
    /// <summary>
    /// Memory helpers of the languages: FM.Reader and FM.Writer forward to ProcessManager.
    /// </summary>
    internal static partial class FM
    {
        internal static partial class Reader
        {
            public static byte ReadByte(long address) { return ProcessManager.ReadByte(address); }
            public static int ReadInt32(long address) { return ProcessManager.ReadInt32(address); }
            public static uint ReadUInt32(long address) { return ProcessManager.ReadUInt32(address); }
        }

        internal static partial class Writer
        {
            public static void Write(byte value, long address) { ProcessManager.WriteByte(value, address); }
            public static void Write(int value, long address) { ProcessManager.WriteInt32(value, address); }
            public static void Write(uint value, long address) { ProcessManager.WriteUInt32(value, address); }
        }
    }
}
