/*
 * Award wraps an address in game memory, held in wMemberOffset, and reads or writes each field
 * through Data at that address plus an AwardOffsets offset. The two name properties follow a
 * pointer stored in the record and decode the UTF-16 text with the StringTable method. Nation,
 * Continent and Competition store another record's address and return a new wrapper built on it,
 * so each get makes a fresh object. Display text and sorting both use Name, and SearchableNames
 * caches a lowercase search string.
 */
using System;
using System.Linq;
using FMRTE_Framework.Offsets;
namespace FMRTE_Framework.GameObjects
{
    internal sealed partial class Award : BaseObject
    {
        #region Constructors
        /// <summary>
        /// In the default unchecked context a negative int wraps, so -1 becomes 0xFFFFFFFF.
        /// </summary>
        public Award(int address) : this((uint)address) { }

        public Award(UInt32 ddwAddress)
            : base(ddwAddress)
        {
        }
        #endregion
        #region Properties
        public string Name
        {
            get
            {
                return this.Data.GetUTF16String(
                    this.Data.GetPointer(this.wMemberOffset + (int)AwardOffsets.wName),
                    FMRTE_Framework.Utility.StringConversionMethod.StringTable);
            }
        }
        public string ShortName
        {
            get
            {
                return this.Data.GetUTF16String(
                    this.Data.GetPointer(this.wMemberOffset + (int)AwardOffsets.wShortName),
                    FMRTE_Framework.Utility.StringConversionMethod.StringTable);
            }
        }
        public string SearchableNames
        {
            get
            {
                // _searchableNames starts as string.Empty, and Concat always adds a space, so the
                // string is built once per instance and later name changes don't reach it.
                if (string.IsNullOrEmpty(this._searchableNames))
                {
                    // For example, Name "Cup Winner" and ShortName "CW" give "cup winner cw".
                    this._searchableNames = string.Concat(this.Name, " ", this.ShortName);
                    this._searchableNames = this._searchableNames.ToLower();
                }

                return this._searchableNames;
            }
        }
        /// <summary>
        /// This hides the base ID rather than overriding it, so code that calls ID through a
        /// BaseObject reference, such as IsFilterMatch, gets the base value -1.
        /// </summary>
        public new Int32 ID
        {
            get { return this.Data.GetInt32(this.wMemberOffset + (int)AwardOffsets.wID); }
        }
        public Int32 ID2
        {
            get { return this.Data.GetInt32(this.wMemberOffset + (int)AwardOffsets.wID2); }
        }
        public Int32 RowID
        {
            get { return this.Data.GetInt32(this.wMemberOffset + (int)AwardOffsets.wRowID); }
        }
        public Nation Nation
        {
            get { return new Nation(this.Data.GetUInt32(this.wMemberOffset + (int)AwardOffsets.wNation)); }
            // This stores the nation's memory address, not its ID, because the getter builds the
            // Nation on the stored value. A null value throws.
            set
            {
                this.Data.SetUInt32(value.wMemberOffset,
                    this.wMemberOffset + (int)AwardOffsets.wNation);
            }
        }

        public Continent Continent
        {
            get { return new Continent(this.Data.GetUInt32(this.wMemberOffset + (int)AwardOffsets.wContinent)); }
            // The setter writes the continent's address, which matches the getter that wraps the
            // stored value, and a null value throws.
            set
            {
                this.Data.SetUInt32(value.wMemberOffset,
                    this.wMemberOffset + (int)AwardOffsets.wContinent);
            }
        }

        public League Competition
        {
            get { return new League(this.Data.GetUInt32(this.wMemberOffset + (int)AwardOffsets.wCompetition)); }
            // The setter writes the league's address, so reading Competition back gives a League
            // on that same address.
            set
            {
                this.Data.SetUInt32(value.wMemberOffset,
                    this.wMemberOffset + (int)AwardOffsets.wCompetition);
            }
        }

        /// <summary>
        /// These byte fields hold 0 to 255, and the setters write a single byte.
        /// </summary>
        public byte Reputation
        {
            get { return this.Data.GetByte(this.wMemberOffset + (int)AwardOffsets.wReputation); }
            set
            {
                this.Data.SetByte(value, this.wMemberOffset + (int)AwardOffsets.wReputation);
            }
        }

        public byte NationalReputation
        {
            get { return this.Data.GetByte(this.wMemberOffset + (int)AwardOffsets.wNationalReputation); }
            set
            {
                this.Data.SetByte(value, this.wMemberOffset + (int)AwardOffsets.wNationalReputation);
            }
        }

        public byte WinnerHomeReputation
        {
            get { return this.Data.GetByte(this.wMemberOffset + (int)AwardOffsets.wWinnerHomeReputation); }
            set
            {
                this.Data.SetByte(value, this.wMemberOffset + (int)AwardOffsets.wWinnerHomeReputation);
            }
        }

        public byte WinnerWorldReputation
        {
            get { return this.Data.GetByte(this.wMemberOffset + (int)AwardOffsets.wWinnerWorldReputation); }
            set
            {
                this.Data.SetByte(value, this.wMemberOffset + (int)AwardOffsets.wWinnerWorldReputation);
            }
        }
        #endregion

        #region methods
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// A non-Award argument throws InvalidCastException, and a null argument or a null Name
        /// throws on the Name comparison.
        /// </summary>
        public override int CompareTo(object obj)
        {
            var other = (Award)obj;
            return this.Name.CompareTo(other.Name);
        }
        #endregion
    } // end class
} // end namespace
