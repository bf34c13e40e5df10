using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework
{
    /// <summary>
    /// Memory helper of the cities and clauses: forwards to ProcessManager.
    /// </summary>
    internal static partial class GameObjectDataTable
    {
        public static byte readbyteSQL(long address) { return ProcessManager.ReadByte(address); }
        public static sbyte readsbyteSQL(long address) { return ProcessManager.ReadSByte(address); }
        public static short readshortSQL(long address) { return ProcessManager.ReadInt16(address); }
        public static int readintSQL(long address) { return ProcessManager.ReadInt32(address); }
        public static uint readUIntSQL(long address) { return ProcessManager.ReadUInt32(address); }
        public static float readfloatSQL(long address) { return ProcessManager.ReadFloat(address); }

        /// <summary>
        /// The address holds a pointer to the text.
        /// </summary>
        public static string readStringSQL(long address) { return Memory.ReadString(address, true); }

        public static void writeSQL(byte value, long address) { ProcessManager.WriteByte(value, address); }
        public static void writeSQL(sbyte value, long address) { ProcessManager.WriteSByte(value, address); }
        public static void writeSQL(short value, long address) { ProcessManager.WriteInt16(value, address); }
        public static void writeSQL(int value, long address) { ProcessManager.WriteInt32(value, address); }
        public static void writeSQL(uint value, long address) { ProcessManager.WriteUInt32(value, address); }
        public static void writeSQL(float value, long address) { ProcessManager.WriteFloat(value, address); }
    }
}
