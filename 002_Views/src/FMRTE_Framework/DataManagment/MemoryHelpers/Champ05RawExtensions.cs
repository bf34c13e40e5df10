using System;
using System.Windows.Media;
using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework
{
    /// <summary>
    /// Memory helper of the stadiums: a record's fields read and written at its base address plus
    /// an offset, through ProcessManager.
    /// </summary>
    internal static class Champ05RawExtensions
    {
        public static byte GetChamp05RawByte(this uint baseAddress, long offset) { return ProcessManager.ReadByte(baseAddress + offset); }
        public static void SetChamp05RawByte(this uint baseAddress, byte value, long offset) { ProcessManager.WriteByte(value, baseAddress + offset); }
        public static int GetChamp05RawInt32(this uint baseAddress, long offset) { return ProcessManager.ReadInt32(baseAddress + offset); }
        public static void SetChamp05RawInt32(this uint baseAddress, int value, long offset) { ProcessManager.WriteInt32(value, baseAddress + offset); }
        public static uint GetChamp05RawPointer(this uint baseAddress, long offset) { return ProcessManager.ReadUInt32(baseAddress + offset); }
        public static void SetChamp05RawPointer(this uint baseAddress, uint value, long offset) { ProcessManager.WriteUInt32(value, baseAddress + offset); }
        public static float GetChamp05RawSingle(this uint baseAddress, long offset) { return ProcessManager.ReadFloat(baseAddress + offset); }
        public static void SetChamp05RawSingle(this uint baseAddress, float value, long offset) { ProcessManager.WriteFloat(value, baseAddress + offset); }
        public static Color GetChamp05RawColour(this uint baseAddress, long offset) { return GameMemory.ReadColor(baseAddress + offset); }
        public static void SetChamp05RawColour(this uint baseAddress, Color value, long offset) { GameMemory.WriteColor(value, baseAddress + offset); }

        /// <summary>
        /// The flag tells date layouts of other game builds apart; the supported builds store every
        /// date one way.
        /// </summary>
        public static DateTime GetChamp05RawDate(this uint baseAddress, long offset, bool flag) { return ProcessManager.ReadDateTime(baseAddress + offset); }
        public static void SetChamp05RawDate(this uint baseAddress, DateTime value, long offset) { ProcessManager.WriteDateTime(value, baseAddress + offset); }

        /// <summary>
        /// Writes at most length characters of the text at textAddress.
        /// </summary>
        public static void SetChamp05RawPointerString(this uint baseAddress, uint textAddress, string value, int length) { ProcessManager.WriteString(value.Length > length ? value.Substring(0, length) : value, textAddress); }
    }
}
