using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.Lib
{
    /// <summary>
    /// Memory helper of the currencies: forwards to ProcessManager.
    /// </summary>
    public static class MemoryReader
    {
        public static int ReadInt32(long address) { return ProcessManager.ReadInt32((int)address); }
        public static float ReadFloat(long address) { return ProcessManager.ReadFloat((int)address); }
        public static void WriteFloat(float value, long address) { ProcessManager.WriteFloat(value, (int)address); }
        public static string ReadString(long address, bool isPointer) { return Memory.ReadString(address, isPointer); }
    }
}
