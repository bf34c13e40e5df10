using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework
{
    /// <summary>
    /// Memory helper of the goalkeeper attributes: forwards to ProcessManager.
    /// </summary>
    public static class MemoryAccess
    {
        public static byte ReadByte(long address) { return ProcessManager.ReadByte((int)address); }
        public static void WriteByte(byte value, long address) { ProcessManager.WriteByte(value, (int)address); }
    }
}
