using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework
{
    /// <summary>
    /// Memory helper of the relations: forwards to ProcessManager.
    /// </summary>
    public static class DatabaseProcesses
    {
        public static byte ReadRelationDataByte(long address) { return ProcessManager.ReadByte((int)address); }
        public static void WriteRelationData(byte value, long address) { ProcessManager.WriteByte(value, (int)address); }
    }
}
