using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework
{
    /// <summary>
    /// Memory helpers of the languages: FM.Reader and FM.Writer forward to ProcessManager.
    /// </summary>
    public static class FM
    {
        public static class Reader
        {
            public static byte ReadByte(long address) { return ProcessManager.ReadByte((int)address); }
            public static int ReadInt32(long address) { return ProcessManager.ReadInt32((int)address); }
            public static uint ReadUInt32(long address) { return ProcessManager.ReadUInt32((int)address); }
        }

        public static class Writer
        {
            public static void Write(byte value, long address) { ProcessManager.WriteByte(value, (int)address); }
            public static void Write(int value, long address) { ProcessManager.WriteInt32(value, (int)address); }
            public static void Write(uint value, long address) { ProcessManager.WriteUInt32(value, (int)address); }
        }
    }
}
