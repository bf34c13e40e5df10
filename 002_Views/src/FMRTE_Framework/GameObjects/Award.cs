using System;
using System.Linq;
using FMRTE_Engine.Core.ReferenceTables;
using FMRTE_Engine.Misc;
using FMRTE_Engine.Core.FMRTEObject;
namespace FMRTE_Framework.GameObjects
{
    internal sealed partial class Award : BaseObject
    {
        #region Constructors
        /// <summary>
        /// The address is where this record sits in the game's memory. Every property below reads
        /// or writes at a fixed offset from it, so two Award instances built on one address share
        /// one record.
        /// </summary>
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
                    this.Data.GetPointer(this.wMemberOffset + (int)Award.Members.wName),
                    FMRTE_Framework.Utility.StringConversionMethod.StringTable);
            }
        }
        public string ShortName
        {
            get
            {
                return this.Data.GetUTF16String(
                    this.Data.GetPointer(this.wMemberOffset + (int)Award.Members.wShortName),
                    FMRTE_Framework.Utility.StringConversionMethod.StringTable);
            }
        }
        public string SearchableNames
        {
            get
            {
                // Built once and then cached. A later rename in the game is not picked up. The
                // space keeps the string non-empty, so it is never rebuilt. For example, "Player
                // of the Year" and "POTY" give "player of the year poty".
                if (string.IsNullOrEmpty(this._searchableNames))
                {
                    this._searchableNames = string.Concat(this.Name, " ", this.ShortName);
                    this._searchableNames = this._searchableNames.ToLower();
                }

                return this._searchableNames;
            }
        }
        /// <summary>
        /// This uses new rather than override, so code that holds a BaseObject reference, such as
        /// IsFilterMatch, still gets the base value.
        /// </summary>
        public new Int32 ID
        {
            get { return this.Data.GetInt32(this.wMemberOffset + (int)Award.Members.wID); }
        }
        public Int32 ID2
        {
            get { return this.Data.GetInt32(this.wMemberOffset + (int)Award.Members.wID2); }
        }
        public Int32 RowID
        {
            get { return this.Data.GetInt32(this.wMemberOffset + (int)Award.Members.wRowID); }
        }
        public Nation Nation
        {
            get { return Nation.GetNation(this.Data.GetUInt32(this.wMemberOffset + (int)Award.Members.wNation)); }
            // This stores the nation's memory address, not its ID, because the getter resolves the
            // stored value through GetNation. A null value throws.
            set
            {
                this.Data.SetUInt32(value.wMemberOffset,
                    this.wMemberOffset + (int)Award.Members.wNation);
            }
        }

        public Continent Continent
        {
            get { return Continent.GetContinent(this.Data.GetUInt32(this.wMemberOffset + (int)Award.Members.wContinent)); }
            set
            {
                this.Data.SetUInt32(value.wMemberOffset,
                    this.wMemberOffset + (int)Award.Members.wContinent);
            }
        }

        public League Competition
        {
            get { return League.GetLeague(this.Data.GetUInt32(this.wMemberOffset + (int)Award.Members.wCompetition)); }
            set
            {
                this.Data.SetUInt32(value.wMemberOffset,
                    this.wMemberOffset + (int)Award.Members.wCompetition);
            }
        }

        public byte Reputation
        {
            get { return this.Data.GetByte(this.wMemberOffset + (int)Award.Members.wReputation); }
            // A single byte, so values are limited to 0-255. The write goes straight into the
            // running game.
            set
            {
                this.Data.SetByte(value, this.wMemberOffset + (int)Award.Members.wReputation);
            }
        }

        public byte NationalReputation
        {
            get { return this.Data.GetByte(this.wMemberOffset + (int)Award.Members.wNationalReputation); }
            set
            {
                this.Data.SetByte(value, this.wMemberOffset + (int)Award.Members.wNationalReputation);
            }
        }

        public byte WinnerHomeReputation
        {
            get { return this.Data.GetByte(this.wMemberOffset + (int)Award.Members.wWinnerHomeReputation); }
            set
            {
                this.Data.SetByte(value, this.wMemberOffset + (int)Award.Members.wWinnerHomeReputation);
            }
        }

        public byte WinnerWorldReputation
        {
            get { return this.Data.GetByte(this.wMemberOffset + (int)Award.Members.wWinnerWorldReputation); }
            set
            {
                this.Data.SetByte(value, this.wMemberOffset + (int)Award.Members.wWinnerWorldReputation);
            }
        }
        #endregion

        #region methods
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Sorts awards by name instead of by address. The comparison is culture-sensitive. A
        /// non-Award argument throws InvalidCastException.
        /// </summary>
        public override int CompareTo(object obj)
        {
            var other = (Award)obj;
            return this.Name.CompareTo(other.Name);
        }
        #endregion
    } // end class
} // end namespace
