namespace FMRTE_Framework
{
    // Address helpers of the game objects. The memory layer reads and writes absolute addresses of
    // the game process, so each resolves an object's address to itself.

    internal static class AddressResolver
    {
        public static long Resolve(long address) { return address; }
    }

    internal static class SubAddress
    {
        public static long Resolve(long address) { return address; }
    }

    internal static partial class Translator
    {
        public static long TranslateAddress(long address) { return address; }
    }

    /// <summary>
    /// Memory helper of the staff roles and supporters: Q_Processor.Memory forwards to
    /// ProcessManager; Q_Processor.Pointers resolves an address to itself.
    /// </summary>
    internal static partial class Q_Processor
    {
        internal static class Memory
        {
            public static byte ReadByte(long address) { return DataManagment.ProcessManager.ReadByte(address); }
            public static void WriteByte(byte value, long address) { DataManagment.ProcessManager.WriteByte(value, address); }
            public static byte ReadU8(long address) { return DataManagment.ProcessManager.ReadByte(address); }
            public static void WriteU8(byte value, long address) { DataManagment.ProcessManager.WriteByte(value, address); }
        }

        internal static class Pointers
        {
            public static long Resolve(long address) { return address; }
        }
    }
}

namespace FMRTE_Framework.Helpers
{
    internal static class Basic
    {
        public static long GetAddress(long address) { return address; }
    }
}
