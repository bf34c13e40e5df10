using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.GameInterface
{
    /// <summary>
    /// Memory helper of the chairman attributes: forwards to ProcessManager.
    /// </summary>
    public static class ProcessInterface
    {
        public static sbyte ReadInt8(long address) { return ProcessManager.ReadSByte((int)address); }
        public static void WriteInt8(sbyte value, long address) { ProcessManager.WriteSByte(value, (int)address); }
    }
}
