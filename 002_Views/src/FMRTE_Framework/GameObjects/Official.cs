/*
 * Wraps one official's record at a base address and reads or writes each field through the Memory
 * helper at offsets from the official offsets table. The three names are held as pointers to
 * separate name structures. Their strings are cached in fields, filled lazily, and cleared by
 * every name or name-pointer write so the next read goes back to memory. Nation and city of birth
 * are also stored as pointers, and are exposed as wrapper objects built from the stored address.
 * Dataverify uses the ID fields and the first name to decide whether the record is usable.
 */
#region

using System;
using FMRTE_Framework;
using FMRTE_Framework.Converters;
using Hex = FMRTE_Framework.Offsets.OfficialOffsets;

#endregion

namespace FMRTE_Framework.GameObjects
{
    [Serializable]
    sealed class Official : BaseObject
    {
        /// <summary>
        /// Cached name strings. An empty value means "not read yet", so a name that is really empty
        /// in memory is fetched again on every access.
        /// </summary>
        private string _firstName = string.Empty;
        private string _lastName = string.Empty;
        private string _commonName = string.Empty;

        /// <summary>
        /// Reinterprets a signed address as unsigned, so a negative int maps into the upper half of
        /// the 32-bit range; for example, -1 becomes 4294967295.
        /// </summary>
        public Official(int address) : this((uint)address) { }

        public Official(UInt32 baseAddress) : base(baseAddress){}
        
        /// <summary>
        /// Fails only when ID and RowID are both positive, ID2 equals ID, and then either the
        /// trimmed first name has at most two characters or ID is below 40894. For example, ID
        /// 50000, ID2 50000, RowID 7 and first name "Al" return false. Any record whose ID2 differs
        /// from ID, or whose ID or RowID is not positive, passes.
        /// </summary>
        internal override bool Dataverify()
        {
            var id1 = ID;
            var id2 = RowID;
            var totid = ID2;
            if (id1 > 0 && id2 > 0 && totid == id1)
            {
                var length = FirstName.Trim().Length;
                if (length <= 2 || id1 < 40894)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Built once by joining the three names with single spaces and passing the result through
        /// RemoveDiacritics, then kept until a name setter empties it. With "Ann", "Lee" and no
        /// common name, the joined text is "Ann Lee " with a trailing space.
        /// </summary>
        public string SearchableNames
        {
            get
            {
                if (string.IsNullOrEmpty(_searchableNames))
                {
                    _searchableNames = string.Concat(new[]
                                           {
                                               FirstName, " ", LastName, " ", CommonName
                                           });
                    _searchableNames = _searchableNames.RemoveDiacritics();
                }
                return _searchableNames;
            }
        }
        /// <summary>
        /// Unlike the name addresses, this is computed as base plus offset rather than read from
        /// memory. ManagerAddress is simply the base address.
        /// </summary>
        public UInt32 PersonMemoryAddress
        {
            get { return (uint) (BaseAddress + Hex.PersonOffset); }
        }
        public UInt32 ManagerAddress
        {
            get { return BaseAddress; }
        }
        /// <summary>
        /// Returns the pointer stored in the record, not the record's own address. Setting it
        /// repoints the name and empties the cached first name, so FirstName then reads from the
        /// new structure.
        /// </summary>
        public UInt32 FirstNameAddress
        {
            get { return (uint) Memory.ReadInt(BaseAddress + Hex.FirstNameOffset); }
            set
            {
                Memory.WriteInt((int) value, BaseAddress + Hex.FirstNameOffset);
                _firstName = string.Empty;
            }
        }
        public UInt32 LastNameAddress
        {
            get { return (uint) Memory.ReadInt(BaseAddress + Hex.LastNameOffset); }
            set
            {
                Memory.WriteInt((int) value, BaseAddress + Hex.LastNameOffset);
                _lastName = string.Empty;
            }
        }
        public UInt32 CommonNameAddress
        {
            get { return (uint)Memory.ReadInt(BaseAddress + Hex.CommonNameOffset); }
            set
            {
                Memory.WriteInt((int)value, BaseAddress + Hex.CommonNameOffset);
                _commonName = string.Empty;
            }
        }
        /// <summary>
        /// ID and ID2 are consecutive 16-bit values at IDOffset and IDOffset + 2, and RowID is a
        /// 32-bit value at IDOffset + 4.
        /// </summary>
        public int ID
        {
            get { return Memory.ReadShort(BaseAddress + Hex.IDOffset); }
        }
        public int ID2
        {
            get { return Memory.ReadShort(BaseAddress + Hex.IDOffset + 2); }
        }
        public UInt32 RowID
        {
            get { return (uint) Memory.ReadInt(BaseAddress + Hex.IDOffset + 4); }
        }
        /// <summary>
        /// Falls back to first and last name only when the common name is empty; for example, "Ann"
        /// and "Lee" give "Ann Lee".
        /// </summary>
        public string DisplayedName
        {
            get
            {
                if (CommonName == "")
                    return string.Concat(FirstName, " ", LastName);
                return CommonName;
            }
        }

        /// <summary>
        /// Each access builds a new PersonName over the current pointer, so a changed pointer is
        /// picked up without extra bookkeeping.
        /// </summary>
        internal PersonName FirstNameStructure
        {
            get { return new PersonName(FirstNameAddress); }
        }
        internal PersonName LastNameStructure
        {
            get { return new PersonName(LastNameAddress); }
        }
        internal PersonName CommonNameStructure
        {
            get { return new PersonName(CommonNameAddress); }
        }
        public string FirstName
        {
            get
            {
                if (string.IsNullOrEmpty(_firstName))
                    _firstName = FirstNameStructure.Name;
                return _firstName;
            }
            // Writes through the name structure, then reads it back so the cache holds what memory
            // holds rather than the passed value. It also clears the search string so that string
            // is rebuilt with the new name.
            set
            {
                FirstNameStructure.Name = value;
                _firstName = FirstNameStructure.Name;
                _searchableNames = string.Empty;
            }
        }
        public string LastName
        {
            get
            {
                if (string.IsNullOrEmpty(_lastName))
                    _lastName = LastNameStructure.Name;
                return _lastName;
            }
            set
            {
                LastNameStructure.Name = value;
                _lastName = LastNameStructure.Name;
                _searchableNames = string.Empty;
            }
        }
        public string CommonName
        {
            get
            {
                if (string.IsNullOrEmpty(_commonName))
                    _commonName = CommonNameStructure.Name;
                return _commonName;
            }
            set
            {
                CommonNameStructure.Name = value;
                _commonName = CommonNameStructure.Name;
                _searchableNames = string.Empty;
            }
        }
        public DateTime Born
        {
            get { return Memory.ReadDateTime(BaseAddress + Hex.BornOffset, true); }
            set { Memory.WriteDateTime(value, BaseAddress + Hex.BornOffset);}
        }
        /// <summary>
        /// Holds a pointer. The Nation setter stores only the given nation's BaseAddress here, and
        /// the getter wraps whatever address is currently stored.
        /// </summary>
        private UInt32 NationalityAddress
        {
            get { return (uint) Memory.ReadInt(BaseAddress + Hex.NationalityOffset); }
            set { Memory.WriteInt((int) value, BaseAddress + Hex.NationalityOffset, true); }
        }
        public Nation Nation
        {
            get { return new Nation(NationalityAddress); }
            set { NationalityAddress = value.BaseAddress;}
        }
        public override string ToString()
        {
            return DisplayedName;
        }
        /// <summary>
        /// CA and PA are 16-bit in memory. Writes narrow the int to short, so values outside the
        /// short range do not read back unchanged.
        /// </summary>
        public int CA
        {
            get { return Memory.ReadShort(BaseAddress + Hex.CurrentAbilityOffset);}
            set { Memory.WriteShort((short)value, BaseAddress + Hex.CurrentAbilityOffset); }
        }
        public int PA
        {
            get { return Memory.ReadShort(BaseAddress + Hex.PotentialAbilityOffset); }
            set { Memory.WriteShort((short)value, BaseAddress + Hex.PotentialAbilityOffset); }
        }
        /// <summary>
        /// Reputation is read as a 16-bit value and cast back to short.
        /// </summary>
        public short Reputation
        {
            get { return (short)Memory.ReadShort(BaseAddress + Hex.ReputationOffset); }
            set { Memory.WriteShort(value, BaseAddress + Hex.ReputationOffset); }
        }
        private UInt32 CityOfBirthAddress
        {
            get { return (uint) Memory.ReadInt(BaseAddress + Hex.CityOfBirthOffset); }
            set { Memory.WriteInt((int) value, BaseAddress + Hex.CityOfBirthOffset, true); }
        }
        
        /// <summary>
        /// Works like Nation: the setter stores only the city's BaseAddress.
        /// </summary>
        public City CityOfBirth
        {
            get { return new City(CityOfBirthAddress); }
            set { CityOfBirthAddress = value.BaseAddress; }
        }
        /// <summary>
        /// Each refereeing attribute is one signed byte, so only values from -128 to 127 can be
        /// stored.
        /// </summary>
        /// <summary>
        /// Whether the official referees at national and at continental level, and his European
        /// category.
        /// </summary>
        public bool IsNationalCategoryLevel
        {
            // Any nonzero byte reads as true. Writes always store exactly 1 or 0.
            get { return Memory.ReadByte(BaseAddress + Hex.NationalCategoryLevelOffset) != 0; }
            set { Memory.WriteByte(value ? (byte)1 : (byte)0, BaseAddress + Hex.NationalCategoryLevelOffset); }
        }
        public bool IsContinentalCategoryLevel
        {
            get { return Memory.ReadByte(BaseAddress + Hex.ContinentalCategoryLevelOffset) != 0; }
            set { Memory.WriteByte(value ? (byte)1 : (byte)0, BaseAddress + Hex.ContinentalCategoryLevelOffset); }
        }
        /// <summary>
        /// The byte is cast straight to the enum, so a stored value with no named member still
        /// comes back, just as an unnamed enum value.
        /// </summary>
        public EuropeanCategoryType EuropeanCategory
        {
            get { return (EuropeanCategoryType)Memory.ReadByte(BaseAddress + Hex.EuropeanCategoryOffset); }
            set { Memory.WriteByte((byte)value, BaseAddress + Hex.EuropeanCategoryOffset); }
        }
        /// <summary>
        /// The refereeing attributes from here to the end each read and write one signed byte at
        /// their own offset, with no further range check.
        /// </summary>
        public sbyte AllowingFlow
        {
            get { return Memory.ReadSignedByte(BaseAddress + Hex.AllowingFlowOffset); }
            set { Memory.WriteSignedByte(value, BaseAddress + Hex.AllowingFlowOffset); }
        }
        public sbyte Discipline
        {
            get { return Memory.ReadSignedByte(BaseAddress + Hex.DisciplineOffset); }
            set { Memory.WriteSignedByte(value, BaseAddress + Hex.DisciplineOffset); }
        }
        public sbyte ImportantMatches
        {
            get { return Memory.ReadSignedByte(BaseAddress + Hex.ImportantMatchesOffset); }
            set { Memory.WriteSignedByte(value, BaseAddress + Hex.ImportantMatchesOffset); }
        }
        public sbyte Pressure
        {
            get { return Memory.ReadSignedByte(BaseAddress + Hex.PressureOffset); }
            set { Memory.WriteSignedByte(value, BaseAddress + Hex.PressureOffset); }
        }
        /// <summary>
        /// Like the other attributes, Refereeing is written exactly as given; nothing clamps it to
        /// a narrower scale.
        /// </summary>
        public sbyte Refereeing
        {
            get { return Memory.ReadSignedByte(BaseAddress + Hex.RefereeingOffset); }
            set { Memory.WriteSignedByte(value, BaseAddress + Hex.RefereeingOffset); }
        }
        public sbyte RunningLine
        {
            get { return Memory.ReadSignedByte(BaseAddress + Hex.RunningLineOffset); }
            set { Memory.WriteSignedByte(value, BaseAddress + Hex.RunningLineOffset); }
        }
        public sbyte TimeKeeping
        {
            get { return Memory.ReadSignedByte(BaseAddress + Hex.TimeKeepingOffset); }
            set { Memory.WriteSignedByte(value, BaseAddress + Hex.TimeKeepingOffset); }
        }
    }
}
