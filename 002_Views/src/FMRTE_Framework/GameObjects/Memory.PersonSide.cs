using System;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;

namespace FMRTE_Framework
{
    /// <summary>
    /// The members of the memory helper only person-side objects call.
    /// </summary>
    internal static partial class Memory
    {
        public static uint ReadUInt32(IntPtr address) { return ProcessManager.ReadUInt32(address.ToInt64()); }
        public static short ReadInt16(IntPtr address) { return ProcessManager.ReadInt16(address.ToInt64()); }
        public static void WriteInt16(short value, IntPtr address) { ProcessManager.WriteInt16(value, address.ToInt64()); }

        public static Pointer ReadPointer(Pointer address) { return ProcessManager.ReadUInt32(address); }
        public static void WritePointer(Pointer value, Pointer address) { ProcessManager.WriteUInt32((uint)value, address); }

        /// <summary>
        /// An amount kept as the bits of a float when asFloat is set, as an int otherwise.
        /// </summary>
        public static int ReadFloatInt32(int stored, bool asFloat)
        {
            return asFloat ? (int)BitConverter.ToSingle(BitConverter.GetBytes(stored), 0) : stored;
        }

        public static int WriteFloatInt32(int value, bool asFloat)
        {
            return asFloat ? BitConverter.ToInt32(BitConverter.GetBytes((float)value), 0) : value;
        }
    }
}
