using System;
using System.Windows.Media;
using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.FMDatabase
{
    /// <summary>
    /// Memory helper of the competitions: forwards to ProcessManager.
    /// </summary>
    public static class DataLoader
    {
        public static byte ReadByte(long address) { return ProcessManager.ReadByte((int)address); }

        /// <summary>
        /// The flag tells layouts of other game builds apart; the supported builds have one.
        /// </summary>
        public static byte ReadByte(long address, bool flag) { return ProcessManager.ReadByte((int)address); }
        public static void WriteByte(byte value, long address) { ProcessManager.WriteByte(value, (int)address); }
        public static int ReadInt32(long address) { return ProcessManager.ReadInt32((int)address); }
        public static uint ReadUInt32(long address) { return ProcessManager.ReadUInt32((int)address); }
        public static DateTime ReadDate(long address, bool flag) { return ProcessManager.ReadDateTime((int)address); }
        public static void WriteDate(DateTime value, long address) { ProcessManager.WriteDateTime(value, (int)address); }
        public static Color ReadColor(long address) { return GameMemory.ReadColor(address); }
        public static void WriteColor(Color value, long address) { GameMemory.WriteColor(value, address); }

        /// <summary>
        /// isPointer: the address holds a pointer to the name record, whose text starts
        /// nameOffset bytes in.
        /// </summary>
        public static string ReadString(long address, uint nameOffset, bool isPointer)
        {
            return Memory.ReadString((isPointer ? ProcessManager.ReadUInt32((int)address) : address) + nameOffset, false);
        }
    }
}
