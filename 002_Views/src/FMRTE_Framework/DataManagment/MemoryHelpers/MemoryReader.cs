using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.Lib
{
    /// <summary>
    /// Memory helper of the currencies: forwards to ProcessManager.
    /// </summary>
    internal static partial class MemoryReader
    {
        public static int ReadInt32(long address) { return ProcessManager.ReadInt32(address); }
        public static float ReadFloat(long address) { return ProcessManager.ReadFloat(address); }
        public static void WriteFloat(float value, long address) { ProcessManager.WriteFloat(value, address); }
        public static string ReadString(long address, bool isPointer) { return Memory.ReadString(address, isPointer); }
    }
}
