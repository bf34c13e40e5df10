using System.Linq;
using System.Text;
using FMRTE_Framework.Generic;
using System.Windows;
using log4net;
using KnowledgeConstants;


namespace FMRTE_Framework.GameObjects
{
    internal sealed class Language : BaseObject
    {
        public Language(uint cID) : base(cID)
        {
        }

        public int ID
        {
            get { return FM.Reader.ReadInt32(Offset + C.LANGUAGE_U32_ID); }
            // Writes go straight into the running game's memory.
            set { FM.Writer.Write(value, Offset + C.LANGUAGE_U32_ID); }
        }


        public int RowID
        {
            get { return FM.Reader.ReadInt32(Offset + C.languages_U32_ROWID); }
        }

        public string Name
        {
            // The name is reached through a pointer and cut to the name length limit.
            get { return FMRTE.GetString(FM.Reader.ReadUInt32(Offset + C.LANGUAGE_U32_LPSZNAME), FM.Params.StringLimits.Name); }
        }

        public string SearchableNames
        {
            get
            {
                // An empty result is not cached, so a blank name is re-read and re-stripped on
                // every call.
                if (string.IsNullOrEmpty(_searchableNames))
                {
                    _searchableNames = this.ToString();  //New comma separated string containing:  Name
                    _searchableNames = FMRTE.RemoveAccents(_searchableNames);
                }
                return _searchableNames;
            }
        }

        public byte Influence
        {
            get { return FM.Reader.ReadByte(Offset + C.LANGUAGE_U8_BINFLUENCE); }
            set { FM.Writer.Write(value, Offset + C.LANGUAGE_U8_BINFLUENCE); }
        }

        public byte Difficulty
        {
            get { return FM.Reader.ReadByte(Offset + C.LANGUAGE_U8_BDIFFICULTY); }
            set { FM.Writer.Write(value, Offset + C.LANGUAGE_U8_BDIFFICULTY); }
        }

        public override string ToString()
        {
            // With one string argument Join returns Name unchanged, so no separator appears.
            return string.Join(", ", Name);
        }
    }
}
