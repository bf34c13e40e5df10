using System;
using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework
{
    /// <summary>
    /// Memory helper of the game objects (Player, Official, Retire, Tendency, Training...): forwards
    /// to ProcessManager.
    /// </summary>
    internal static partial class Memory
    {
        public static byte ReadByte(long address) { return ProcessManager.ReadByte(address); }
        public static void WriteByte(byte value, long address) { ProcessManager.WriteByte(value, address); }
        public static sbyte ReadSignedByte(long address) { return ProcessManager.ReadSByte(address); }
        public static void WriteSignedByte(sbyte value, long address) { ProcessManager.WriteSByte(value, address); }
        public static short ReadShort(long address) { return ProcessManager.ReadInt16(address); }
        public static void WriteShort(short value, long address) { ProcessManager.WriteInt16(value, address); }
        public static short ReadInt16(long address) { return ProcessManager.ReadInt16(address); }
        public static void WriteInt16(short value, long address) { ProcessManager.WriteInt16(value, address); }
        public static int ReadInt(long address) { return ProcessManager.ReadInt32(address); }
        public static void WriteInt(int value, long address) { ProcessManager.WriteInt32(value, address); }
        public static void Write(byte value, long address) { ProcessManager.WriteByte(value, address); }
        public static void Write(short value, long address) { ProcessManager.WriteInt16(value, address); }
        public static void Write(int value, long address) { ProcessManager.WriteInt32(value, address); }
        public static void Write(uint value, long address) { ProcessManager.WriteUInt32(value, address); }
        public static int ReadInt32(long address) { return ProcessManager.ReadInt32(address); }
        public static void WriteInt32(int value, long address) { ProcessManager.WriteInt32(value, address); }
        public static uint ReadUInt(long address) { return ProcessManager.ReadUInt32(address); }
        public static uint ReadUint(long address) { return ProcessManager.ReadUInt32(address); }
        public static void WriteUInt(uint value, long address) { ProcessManager.WriteUInt32(value, address); }
        public static uint ReadUInt32(long address) { return ProcessManager.ReadUInt32(address); }
        public static void WriteUInt32(uint value, long address) { ProcessManager.WriteUInt32(value, address); }
        public static long ReadInt64(long address) { return ProcessManager.ReadInt64(address); }
        public static void WriteInt64(long value, long address) { ProcessManager.WriteInt64(value, address); }

        /// <summary>
        /// The flag tells date layouts of other game builds apart; the supported builds store every
        /// date one way (see ProcessManager.ReadDateTime).
        /// </summary>
        public static DateTime ReadDate(long address, bool flag) { return ProcessManager.ReadDateTime(address); }
        public static void WriteDate(DateTime value, long address) { ProcessManager.WriteDateTime(value, address); }
        public static DateTime ReadDateTime(long address, bool flag) { return ProcessManager.ReadDateTime(address); }
        public static void WriteDateTime(DateTime value, long address) { ProcessManager.WriteDateTime(value, address); }

        /// <summary>
        /// A game list holds a pointer to its first item, one past its last item and one past its
        /// room: the count is the distance of the first two over the item size.
        /// </summary>
        public static int ReadArrayCount(long address, long itemSize)
        {
            return (int)((ReadUInt32(address + 4) - (long)ReadUInt32(address)) / itemSize);
        }

        /// <summary>
        /// How many items the list has room for: the third pointer ends its room.
        /// </summary>
        public static int ReadArrayCapacity(long address, long itemSize)
        {
            return (int)((ReadUInt32(address + 8) - (long)ReadUInt32(address)) / itemSize);
        }

        /// <summary>
        /// Moves the end pointer of a game list so that it holds count items.
        /// </summary>
        public static void WriteArrayCount(long address, int count, long itemSize)
        {
            WriteUInt32((uint)(ReadUInt32(address) + count * itemSize), address + 4);
        }

        /// <summary>
        /// isPointer: the address holds a pointer to the text.
        /// </summary>
        public static string ReadString(long address, bool isPointer)
        {
            return ProcessManager.ReadString(isPointer ? ProcessManager.ReadUInt32(address) : address, 512);
        }

        /// <summary>
        /// The address holds a pointer to the text, as ReadString(address, true) reads it; writes at
        /// most length characters there.
        /// </summary>
        public static void WriteString(long address, string value, int length)
        {
            ProcessManager.WriteString(value.Length > length ? value.Substring(0, length) : value, ProcessManager.ReadUInt32(address));
        }

        /// <summary>
        /// Memory helper of the media sources (Memory.MemoryManager).
        /// </summary>
        internal static class MemoryManager
        {
            public static byte ReadByte(long address) { return ProcessManager.ReadByte(address); }
            public static void WriteByte(byte value, long address) { ProcessManager.WriteByte(value, address); }
            public static int ReadInt(long address) { return ProcessManager.ReadInt32(address); }
            public static void WriteInt(int value, long address) { ProcessManager.WriteInt32(value, address); }
            public static uint ReadUInt(long address) { return ProcessManager.ReadUInt32(address); }
            public static void WriteUInt(uint value, long address) { ProcessManager.WriteUInt32(value, address); }

            /// <summary>
            /// The address holds a pointer to the text.
            /// </summary>
            public static string ReadString(long address) { return Memory.ReadString(address, true); }
        }
    }
}
