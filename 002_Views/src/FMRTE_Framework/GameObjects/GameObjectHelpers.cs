using System;
using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.GameObjects
{
    // The names the person-side game objects read and write the game's memory through, each
    // with only the members its callers use, over ProcessManager. Writes take the value first.

    internal static partial class Converter
    {
        public static uint ToUInt32(long value) { return (uint)value; }
    }

    /// <summary>
    /// Position ratings, read and written at their addresses.
    /// </summary>
    internal static class XmlHelper
    {
        public static long AppendHashTag(long address) { return address; }
        public static sbyte ParseSByte(long address) { return ProcessManager.ReadSByte(address); }
        public static void SetXmlValue(sbyte value, long address) { ProcessManager.WriteSByte(value, address); }
    }

    internal static class Runtime
    {
        public static int ReadUInt32(long address) { return ProcessManager.ReadInt32(address); }
        public static DateTime ReadDateTime(long address) { return ProcessManager.ReadDateTime(address); }

        /// <summary>
        /// At most length bytes; the encoding argument is not used.
        /// </summary>
        public static string ReadString(long address, object encoding, int length) { return ProcessManager.ReadString(address, length); }
    }

    internal static class MemoryAccess
    {
        public static byte ReadByte(long address) { return ProcessManager.ReadByte(address); }
        public static void WriteByte(byte value, long address) { ProcessManager.WriteByte(value, address); }
    }

    internal static class DatabaseProcesses
    {
        public static byte ReadRelationDataByte(long address) { return ProcessManager.ReadByte(address); }
        public static void WriteRelationData(byte value, long address) { ProcessManager.WriteByte(value, address); }
    }

    internal static class MemoryManager
    {
        public static int ReadIntPtr(long address) { return ProcessManager.ReadInt32(address); }
        public static void WriteIntPtr(int value, long address) { ProcessManager.WriteInt32(value, address); }
        public static byte ReadByte(long address) { return ProcessManager.ReadByte(address); }
        public static void WriteByte(byte value, long address) { ProcessManager.WriteByte(value, address); }
    }

    internal static class NUManager
    {
        public static byte ReadByte(long address) { return ProcessManager.ReadByte(address); }
        public static sbyte ReadSByte(long address) { return ProcessManager.ReadSByte(address); }
        public static int ReadInt(long address) { return ProcessManager.ReadInt32(address); }
        public static uint ReadUInt(long address) { return (uint)ProcessManager.ReadInt32(address); }
        public static void WriteInt(int value, long address) { ProcessManager.WriteInt32(value, address); }
        public static void WriteUInt(uint value, long address) { ProcessManager.WriteInt32((int)value, address); }
        public static void WriteSByte(sbyte value, long address) { ProcessManager.WriteSByte(value, address); }
    }

    internal static class MemHelper
    {
        public static long offsetMemory(long address) { return address; }
    }

    internal static class GameHelper
    {
        public static int ReadInt(long address) { return ProcessManager.ReadInt32(address); }
        public static short ReadShort(long address) { return ProcessManager.ReadInt16(address); }
        public static int ReadSByteToInt(long address) { return ProcessManager.ReadSByte(address); }
        public static void WriteInt(int value, long address) { ProcessManager.WriteInt32(value, address); }
        public static void WriteSByte(sbyte value, long address) { ProcessManager.WriteSByte(value, address); }
    }

    internal static class GameInterface
    {
        internal static class ProcessInterface
        {
            public static sbyte ReadInt8(long address) { return ProcessManager.ReadSByte(address); }
            public static void WriteInt8(sbyte value, long address) { ProcessManager.WriteSByte(value, address); }
        }
    }

    internal static class BaseAttributesValue
    {
        public static short GetValue(IntPtr address) { return ProcessManager.ReadInt16(address.ToInt64()); }
        public static void SetValue(int value, IntPtr address) { ProcessManager.WriteInt16((short)value, address.ToInt64()); }
        public static int GetIntValue(IntPtr address) { return ProcessManager.ReadInt32(address.ToInt64()); }
        public static uint GetUIntValue(IntPtr address) { return (uint)ProcessManager.ReadInt32(address.ToInt64()); }

        /// <summary>
        /// The word at address, masked.
        /// </summary>
        public static int GetByteFromWord(IntPtr address, int mask) { return ProcessManager.ReadInt32(address.ToInt64()) & mask; }
    }

    internal static class MemoryStream
    {
        public static byte ReadByte(long address) { return ProcessManager.ReadByte(address); }
        public static void WriteByte(byte value, long address) { ProcessManager.WriteByte(value, address); }
    }

    internal static class Bits
    {
        public static long GetBit(long address) { return address; }
    }

    internal static class Bit
    {
        public static byte GetByte(long address) { return ProcessManager.ReadByte(address); }
        public static void SetBits(byte value, long address) { ProcessManager.WriteByte(value, address); }
    }

    internal static class Utils
    {
        /// <summary>
        /// Attributes the game keeps on a 0 to 7 scale, shown on the usual 0 to 20 one.
        /// </summary>
        public static sbyte Convert3BitScaleToStandard(sbyte value) { return (sbyte)Math.Round(value * 20 / 7.0); }
        public static sbyte ConvertStandardTo3BitScale(sbyte value) { return (sbyte)Math.Round(value * 7 / 20.0); }
    }
}

namespace FMRTE_Framework.GameObjects
{
    using FMRTE_Framework.DataManagment;

    /// <summary>
    /// Staff contract addresses read and written as numbers.
    /// </summary>
    internal static class AddressExtensions
    {
        public static ulong ToULong(this long address) { return (ulong)address; }
        public static ulong ToULong(this uint address) { return address; }
        public static int ReadAsInt(this ulong address) { return ProcessManager.ReadInt32((long)address); }
        public static uint ReadAsUint(this ulong address) { return (uint)ProcessManager.ReadInt32((long)address); }
        public static void WriteAs(this uint value, ulong address) { ProcessManager.WriteInt32((int)value, (long)address); }
    }
}
