/*
 * Holds a pointer to a Language record, a byte Value and a read-only player address, the first two
 * at offsets from C and the player at an offset from LanguageSpokenOffsets.
 */
using System;
using System.Windows;
using log4net;
using KnowledgeConstants;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    internal sealed class LanguageSpoken : BaseObject
    {
        public LanguageSpoken(uint cID) : base(cID)
        {
        }

        //Pointer to Language Object
        public Language Language
        {
            // Each get builds a new Language wrapper from the stored pointer, so two reads give
            // separate objects for the same record.
            get { return new Language(FM.Reader.ReadUInt32(Offset + C.LAS_U32_PLANGUAGE)); }
            set { FM.Writer.Write(value.Offset, Offset + C.LAS_U32_PLANGUAGE); }
        }

        /// <summary>
        /// The address the game knows the speaking person by.
        /// </summary>
        public int PlayerUsedAddress
        {
            // The unsigned value is cast to int, so an address above int.MaxValue comes out
            // negative.
            get { return (int)FM.Reader.ReadUInt32(Offset + LanguageSpokenOffsets.Player); }
        }

        public byte Value
        {
            get { return FM.Reader.ReadByte(Offset + C.LAS_U8_BVALUE); }
            set { FM.Writer.Write(value, Offset + C.LAS_U8_BVALUE); }
        }

        public override string ToString()
        {
            return string.Format("{0}{1}{2}", Language,CommonConstants.SEPARATOR, Value);
        }
    }
}
