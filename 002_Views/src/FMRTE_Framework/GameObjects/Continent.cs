/*
 * Wraps one continent record in game memory, reading its IDs and name at offsets from
 * ContinentOffsets. CheckIsValidObject uses the three ID fields to reject empty or out-of-range
 * records. Name falls back to an empty string when the header is zero or the read fails. Sorting
 * goes by name, hashing by ID.
 */
using System;

namespace FMRTE_Framework.GameObjects
{
	using System.Windows;
	using System.Windows.Controls;

    using HexFieldPosition = FMRTE_Framework.Offsets.ContinentOffsets;

    internal sealed class Continent : BaseObject
    {
        /// <summary>
        /// Stands for "no continent": the record at address 0.
        /// </summary>
        public static readonly Continent Default = new Continent(0);

        public Continent(uint dbAddress)
			: base(dbAddress)
        {
        }

        /// <summary>
        /// Check if object is valid
        /// </summary>
        internal override bool CheckIsValidObject()
        {
            // Passes only when 0 <= ID < 256, 0 < RowID < 256 and ID differs from RowID; e.g. ID
            // 3, RowID 5 passes, while ID 5, RowID 5 fails at the third check.
            var id = this.ID;
            var id2 = this.ID2;
            var rowId = this.RowID;

            #region Check for empty
            if (id < 0 || id == int.MaxValue)
            {
                return false;
            }
            #endregion
            #region Check is other;
            // && binds tighter than ||, so ID2 equal to int.MaxValue is rejected only when RowID
            // is also 0.
            if (id < 0 || id2 == int.MaxValue && rowId == 0)
            {
                return false;
            }
            #endregion
            #region Check for empty (normal)
            if (id == rowId || id >= 256 || id == id2 && rowId == 0)
            {
                return false;
            }
            #endregion
            #region Check if belongs to this DB
            if (rowId ==0 || rowId >= 256)
            {
                return false;
            }
            #endregion

            return true;
        }

		#region Properties
		public override int ID
		{
			get
			{
				return this.ReadInt(HexFieldPosition.ContinentID);
			}
		}
	    public int ID2
        {
            get
            {
                return this.ReadInt(HexFieldPosition.ContinentID2);
            }
        }

        public int RowID
        {
            get
            {
                return this.ReadInt(HexFieldPosition.ContinentRowID);
            }
        }

	    public string Name
        {
            get
            {
                // A zero header skips the string read entirely.
                if (this.Header == 0)
                {
                    return "";
                }

                var name = this.ReadString(HexFieldPosition.ContinentName);

                // Read failures come back as the formatter's error string and are mapped to empty,
                // so callers never see it.
                if (name == StringFormatter.ERROR_STRING)
                {
                    return "";
                }

                return name;
            }
        }

        #endregion Properties

        #region Overrides
		public override int CompareTo(object obj)
		{
			// Throws InvalidCastException for a non-Continent argument; string.CompareTo on names
			// sorts unnamed continents before named ones.
			var item = (Continent)obj;
			return this.Name.CompareTo(item.Name);
		}

        public override string ToString()
        {
            if (this.Name != "")
            {
                return this.Name;
            }
            else
            {
                return "";
            }
        }

		public bool Equals(Continent other)
		{
			return base.Equals(other);
		}

		public override int GetHashCode()
		{
			// Hash uses ID alone, so continents with equal IDs share a hash code.
			return this.ID.GetHashCode();
		}
		#endregion Overrides
    }
}
