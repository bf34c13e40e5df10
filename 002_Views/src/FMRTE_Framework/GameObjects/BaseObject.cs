/*
 * BaseObject identifies a game object only by its memory address, wMemberOffset. Equality
 * operators, Compare, CompareTo, GetHashCode and BaseObjectComparer all key on that address, so
 * two wrappers built on the same address compare equal and hash alike. Subclasses read their
 * fields through Data relative to that address, and CalculateID keeps the first ID it reads. The
 * attribute classes carry display and naming metadata for properties.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using FMRTE_GUI.Core.WPFListView;
namespace FMRTE_Framework.GameObjects
{
    [Serializable]
    internal partial class BaseObject : ListViewCustomComparer
    {
        /// <summary>
        /// The address is left out of serialization, so a deserialized copy has an address of 0.
        /// </summary>
        [NonSerialized]
        public UInt32 wMemberOffset;
        protected String _searchableNames = string.Empty;
        protected int _id = -1;
        #region Constructors
        internal BaseObject(UInt32 ddwAddress)
        {
            this.wMemberOffset = ddwAddress;
        }
        #endregion

        #region Properties

        public virtual Int32 ID { get { return -1; } }


        /// <summary>
        /// -1 marks an ID that has not been read yet, so a stored negative value is never cached
        /// and is read again on each call.
        /// </summary>
        protected Int32 CalculateID(long lMinOffset)
        {
            if (this._id > -1)
                return this._id;

            this._id = this.Data.GetInt32(lMinOffset);
            return this._id;
        }
        #endregion

        #region methods

        public virtual int CalculateUniqueHash()
        {
            Int32 ID = this.Data.GetInt32(this.wMemberOffset + 0x10);

            return ID;
        }

        /// <summary>
        /// With 0x10 holding 1050 and a MinimumValidHash of 1000, the result is 50, and int
        /// subtraction wraps on overflow.
        /// </summary>
        public virtual int CalculateUniqueInt()
        {
            int hash = this.Data.GetInt32(this.wMemberOffset + 0x10);
            return (hash - Catalyst.MinimumValidHash);
        }

        public static bool operator ==(BaseObject x, BaseObject y)
        {
            // ReferenceEquals handles two nulls, and the object casts keep the null checks from
            // calling this operator again.
            if (ReferenceEquals(x, y))
                return true;
            if ((object)x == null || (object)y == null)
                return false;

            if (x.wMemberOffset == y.wMemberOffset)
                return true;

            return false;
        }

        public static bool operator !=(BaseObject x, BaseObject y)
        {
            if (ReferenceEquals(x, y))
                return false;
            if ((object)x == null || (object)y == null)
                return true;

            if (x.wMemberOffset == y.wMemberOffset)
                return false;

            return true;
        }

        /// <summary>
        /// Explicit comparisons avoid subtracting uint addresses, which would wrap, and a null
        /// argument throws.
        /// </summary>
        public override int Compare(object x, object y)
        {
            BaseObject objectX = (BaseObject)x;
            BaseObject objectY = (BaseObject)y;

            if (objectX.wMemberOffset == objectY.wMemberOffset)
            {
                return 0;
            }
            else
            {
                if (objectX.wMemberOffset > objectY.wMemberOffset)
                {
                    return 1;
                }

                return -1;
            }
        }

        public virtual int CompareTo(Object obj)
        {
            BaseObject other = (BaseObject)obj;
            if (this.wMemberOffset > other.wMemberOffset)
            {
                return 1;
            }
            else if (other.wMemberOffset == this.wMemberOffset)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Addresses above int.MaxValue become negative hashes, which stays consistent with
        /// equality on the address.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)this.wMemberOffset;
        }

        /// <summary>
        /// The term is split on single spaces without trimming, so repeated spaces give empty
        /// entries to the static overload, and a null term throws.
        /// </summary>
        internal PropertyInfo FindProperty(string searchTerm, out object value)
        {
            string searchTermTrim = searchTerm;
            return FindProperty(this,
                                searchTermTrim.Split(new char[] { ' ' }).ToList(),
                                out value);
        }

        /// <summary>
        /// The match holds when every bit of the filter id is set in ID: with a filter of 4, an ID
        /// of 6 matches and 3 does not, and a filter of 0 matches anything.
        /// </summary>
        internal bool IsFilterMatch()
        {
            var id = (int)Filterable.FilterId;
            return ((this.ID & id) == id);
        }

        internal virtual bool IsLoaded()
        {
            return true;
        }

        /// <summary>
        /// Only Catalyst.NullObject is checked by reference, so a C# null that is not that object
        /// throws when its address is read.
        /// </summary>
        public bool CompareObject(BaseObject other)
        {
            if ((object)other == Catalyst.NullObject)
                return false;

            if ((object)this == other)
                return true;

            return other.wMemberOffset == this.wMemberOffset;
        }
        #endregion
    } // end class
    #region Class Attributes

    /// <summary>
    /// ShowInGUI stores one visibility flag, and ToString gives, for example, "Visible = True".
    /// </summary>
    internal sealed class ShowInGUI : Attribute
    {
        public bool _show;

        public ShowInGUI(bool show)
        {
            _show = show;
            _show = show;
        }

        public bool Show
        {
            get
            {
                return _show;
            }
        }
        public override string ToString()
        {
            return String.Concat("Visible = ", _show.ToString());
        }
    }
    /// <summary>
    /// InternationalizedNameAttribute keeps the name string exactly as it was passed.
    /// </summary>
    internal sealed class InternationalizedNameAttribute : Attribute
    {
        private string name;
        public InternationalizedNameAttribute(string name)
        {
            this.name = name;
        }
        public string Name { get { return name;} }
    }
    #endregion

    #region ClassComparer
    /// <summary>
    /// This comparer lets hash-based collections deduplicate objects by address. Its Equals and
    /// GetHashCode agree with the operators, and null arguments throw.
    /// </summary>
    internal sealed class BaseObjectComparer : IEqualityComparer<BaseObject>
    {
        public BaseObjectComparer()
        {
        }

        public bool Equals(BaseObject x, BaseObject y)
        {
            return x.wMemberOffset == y.wMemberOffset;
        }

        public int GetHashCode(BaseObject obj)
        {
            return (int)obj.wMemberOffset;
        }
    }
    #endregion
} // end namespace
