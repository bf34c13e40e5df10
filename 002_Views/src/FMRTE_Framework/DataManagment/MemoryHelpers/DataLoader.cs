using System;
using System.Windows.Media;
using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.FMDatabase
{
    /// <summary>
    /// Memory helper of the competitions: forwards to ProcessManager.
    /// </summary>
    internal static partial class DataLoader
    {
        public static byte ReadByte(long address) { return ProcessManager.ReadByte(address); }

        /// <summary>
        /// The flag tells layouts of other game builds apart; the supported builds have one.
        /// </summary>
        public static byte ReadByte(long address, bool flag) { return ProcessManager.ReadByte(address); }
        public static void WriteByte(byte value, long address) { ProcessManager.WriteByte(value, address); }
        public static short ReadInt16(long address) { return ProcessManager.ReadInt16(address); }
        public static void WriteInt16(short value, long address) { ProcessManager.WriteInt16(value, address); }
        public static int ReadInt32(long address) { return ProcessManager.ReadInt32(address); }
        public static uint ReadUInt32(long address) { return ProcessManager.ReadUInt32(address); }
        public static DateTime ReadDate(long address, bool flag) { return ProcessManager.ReadDateTime(address); }
        public static void WriteDate(DateTime value, long address) { ProcessManager.WriteDateTime(value, address); }
        public static Color ReadColor(long address) { return GameMemory.ReadColor(address); }
        public static void WriteColor(Color value, long address) { GameMemory.WriteColor(value, address); }

        /// <summary>
        /// isPointer: the address holds a pointer to the name record, whose text starts
        /// nameOffset bytes in.
        /// </summary>
        public static string ReadString(long address, uint nameOffset, bool isPointer)
        {
            return Memory.ReadString((isPointer ? ProcessManager.ReadUInt32(address) : address) + nameOffset, false);
        }
    }
}
