using System;
using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// The field reads and writes that continents and club debts make on their own record: each
    /// field sits at its offset from the record's address. Temperatures and precipitations read
    /// whole addresses (ToUInt32, ToByte).
    /// </summary>
    internal static class RecordFields
    {
        extension(BaseObject record)
        {
            /// <summary>
            /// The record's first four bytes; 0 in a record that holds nothing.
            /// </summary>
            public uint Header => ProcessManager.ReadUInt32(record.wMemberOffset);

            /// <summary>
            /// The record's address, as the media sources name it.
            /// </summary>
            public uint BasePointer => record.wMemberOffset;

            public int ReadInt(long field) => ProcessManager.ReadInt32(record.wMemberOffset + field);
            public uint ReadUInt(long field) => ProcessManager.ReadUInt32(record.wMemberOffset + field);
            public void WriteUInt(uint value, long field) => ProcessManager.WriteUInt32(value, record.wMemberOffset + field);
            public byte ReadByte(long field) => ProcessManager.ReadByte(record.wMemberOffset + field);
            public void WriteByte(byte value, long field) => ProcessManager.WriteByte(value, record.wMemberOffset + field);
            public DateTime ReadDate(long field) => ProcessManager.ReadDateTime(record.wMemberOffset + field);
            public void WriteDate(DateTime value, long field) => ProcessManager.WriteDateTime(value, record.wMemberOffset + field);

            public uint ToUInt32(long address) => ProcessManager.ReadUInt32(address);
            public byte ToByte(long address) => ProcessManager.ReadByte(address);

            /// <summary>
            /// The field holds a pointer to the text; a null pointer is a failed read.
            /// </summary>
            public string ReadString(long field)
            {
                uint text = ProcessManager.ReadUInt32(record.wMemberOffset + field);
                return text == 0 ? StringFormatter.ERROR_STRING : Memory.ReadString(text, false);
            }
        }
    }

    /// <summary>
    /// Text that stands for a failed read.
    /// </summary>
    internal static class StringFormatter
    {
        public const string ERROR_STRING = "#ERROR";
    }
}
