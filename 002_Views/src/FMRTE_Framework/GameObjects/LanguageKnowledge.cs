/*
 * Pairs a pointer to a Language record with a one-byte percentage, both read and written at this
 * object's Offset plus constants from C.
 */
using System;
using System.Windows;
using log4net;
using KnowledgeConstants;


namespace FMRTE_Framework.GameObjects
{
    internal sealed class LanguageKnowledge : BaseObject
    {
        public LanguageKnowledge(uint cID) : base(cID)
        {
        }

        //Pointer to Language Object
        public Language Language
        {
            get { return new Language(FM.Reader.ReadUInt32(Offset + C.LAS_U32_PLANGUAGE)); }
            // Only the target's Offset is written, so this repoints the record at another language
            // and copies none of that language's fields.
            set { FM.Writer.Write(value.Offset, Offset + C.LAS_U32_PLANGUAGE); }
        }

        public byte Percetage
        {
            get { return FM.Reader.ReadByte(Offset + C.LAS_U8_BPERCENTAGE); }
            set { FM.Writer.Write(value, Offset + C.LAS_U8_BPERCENTAGE); }
        }

        public override string ToString()
        {
            return string.Format("{0}{1}{2}", Language, CommonConstants.SEPARATOR, Percetage);
        }
    }
}
