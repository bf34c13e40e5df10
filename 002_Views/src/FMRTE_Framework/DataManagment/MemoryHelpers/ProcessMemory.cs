using System;
using System.Diagnostics;
using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework
{
    /// <summary>
    /// Memory helper of the game objects (attributes, Finances, Bonus, weather...): forwards to
    /// ProcessManager.
    /// </summary>
    internal static partial class ProcessMemory
    {
        public static ProcessModule MainModule { get { return ProcessManager.FMProcess.Process.MainModule; } }

        public static byte ReadByte(long address) { return ProcessManager.ReadByte(address); }
        public static void WriteByte(byte value, long address) { ProcessManager.WriteByte(value, address); }
        public static void Write(byte value, long address) { ProcessManager.WriteByte(value, address); }
        public static sbyte ReadSByte(long address) { return ProcessManager.ReadSByte(address); }
        public static void WriteSByte(sbyte value, long address) { ProcessManager.WriteSByte(value, address); }
        public static void Write(sbyte value, long address) { ProcessManager.WriteSByte(value, address); }
        public static int ReadInt(long address) { return ProcessManager.ReadInt32(address); }
        public static void WriteInt(int value, long address) { ProcessManager.WriteInt32(value, address); }
        public static uint ReadUInt(long address) { return ProcessManager.ReadUInt32(address); }
        public static float ReadFloat(long address) { return ProcessManager.ReadFloat(address); }
        public static void WriteFloat(float value, long address) { ProcessManager.WriteFloat(value, address); }

        /// <summary>
        /// The flag tells date layouts of other game builds apart; the supported builds store every
        /// date one way.
        /// </summary>
        public static DateTime ReadDateTime(long address, bool flag) { return ProcessManager.ReadDateTime(address); }
        public static void WriteDateTime(DateTime value, long address) { ProcessManager.WriteDateTime(value, address); }
    }
}
