using System;
using System.Windows.Media;
using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework
{
    /// <summary>
    /// Memory helper of the kits, knowledge, affiliations and injuries: forwards to
    /// ProcessManager.
    /// </summary>
    internal static partial class GameMemory
    {
        public static byte ReadByte(long address) { return ProcessManager.ReadByte(address); }
        public static void WriteByte(byte value, long address) { ProcessManager.WriteByte(value, address); }
        public static short ReadInt16(long address) { return ProcessManager.ReadInt16(address); }
        public static void WriteInt16(int value, long address) { ProcessManager.WriteInt16((short)value, address); }
        public static int ReadInt32(long address) { return ProcessManager.ReadInt32(address); }
        public static void WriteInt32(int value, long address) { ProcessManager.WriteInt32(value, address); }
        public static uint ReadUInt32(long address) { return ProcessManager.ReadUInt32(address); }
        public static void WriteUInt32(uint value, long address) { ProcessManager.WriteUInt32(value, address); }

        /// <summary>
        /// A reference to another game record: its 4-byte key.
        /// </summary>
        public static uint ReadValue(long address) { return ProcessManager.ReadUInt32(address); }
        public static void WriteValue(uint value, long address) { ProcessManager.WriteUInt32(value, address); }

        /// <summary>
        /// The flag tells date layouts of other game builds apart; the supported builds store every
        /// date one way.
        /// </summary>
        public static DateTime ReadDate(long address, bool flag) { return ProcessManager.ReadDateTime(address); }
        public static void WriteDate(DateTime value, long address) { ProcessManager.WriteDateTime(value, address); }

        /// <summary>
        /// A colour is its red, green and blue bytes in that order.
        /// </summary>
        public static Color ReadColor(long address)
        {
            byte[] rgb = ProcessManager.ReadBytes(address, 3);
            return Color.FromRgb(rgb[0], rgb[1], rgb[2]);
        }

        public static void WriteColor(Color value, long address) { ProcessManager.WriteBytes(new byte[] { value.R, value.G, value.B }, address); }
    }
}
