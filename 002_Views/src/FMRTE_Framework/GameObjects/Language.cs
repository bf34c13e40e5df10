/*
 * Wraps one language record at a base address and exposes its fields as live reads and writes
 * through FM.Reader and FM.Writer, each at Offset plus a field offset from LanguageOffsets. Only
 * the searchable-name string is cached, so every other property access reads or writes the target
 * again.
 */
using System.Linq;
using System.Text;
using System.Windows;
using log4net;
using FMRTE_Framework.Converters;
using FMRTE_Framework.Offsets;


namespace FMRTE_Framework.GameObjects
{
    internal sealed class Language : BaseObject
    {
        /// <summary>
        /// The int is cast unchecked to uint, so a negative value such as -1 becomes 4294967295
        /// instead of throwing.
        /// </summary>
        public Language(int address) : this((uint)address) { }

        public Language(uint cID) : base(cID)
        {
        }

        public int ID
        {
            get { return FM.Reader.ReadInt32(Offset + LanguageOffsets.ID); }
            set { FM.Writer.Write(value, Offset + LanguageOffsets.ID); }
        }


        public int RowID
        {
            get { return FM.Reader.ReadInt32(Offset + LanguageOffsets.RowID); }
        }

        public string Name
        {
            // The name is reached through a pointer.
            get { return Memory.ReadString(Offset + LanguageOffsets.Name, true); }
        }

        public string SearchableNames
        {
            get
            {
                // The value is kept after the first non-empty result, but an empty ToString result
                // is rebuilt on every access.
                if (string.IsNullOrEmpty(_searchableNames))
                {
                    _searchableNames = this.ToString();  //New comma separated string containing:  Name
                    _searchableNames = _searchableNames.RemoveDiacritics();
                }
                return _searchableNames;
            }
        }

        public byte Influence
        {
            get { return FM.Reader.ReadByte(Offset + LanguageOffsets.Influence); }
            set { FM.Writer.Write(value, Offset + LanguageOffsets.Influence); }
        }

        public byte Difficulty
        {
            get { return FM.Reader.ReadByte(Offset + LanguageOffsets.Difficulty); }
            set { FM.Writer.Write(value, Offset + LanguageOffsets.Difficulty); }
        }

        public override string ToString()
        {
            // Joining a single Name value returns that Name unchanged, so SearchableNames is just
            // the name passed through RemoveDiacritics.
            return string.Join(", ", Name);
        }
    }
}
