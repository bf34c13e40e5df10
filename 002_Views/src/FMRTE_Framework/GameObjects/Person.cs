using System;
using System.Collections.Generic;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// The person part of a player's or a staff member's record: the address the game uses for
    /// the person, and the names, birth, nation, caps and relations kept there. Player and staff
    /// records hold it at their AddressUsedInGame offset, and both tables place its fields at the
    /// same distance from there, so a bare Person reads them without knowing which it is.
    /// </summary>
    [Serializable]
    internal class Person : BaseObject
    {
        private readonly int personMemoryAddress;

        /// <summary>
        /// Where the person's profile starts; a player-staff record moves it to its player part.
        /// </summary>
        internal uint _profileAddress;

        public Person(uint personAddress)
            : base(personAddress)
        {
            personMemoryAddress = (int)personAddress;
            _profileAddress = personAddress;
        }

        public Person(int personAddress)
            : this((uint)personAddress)
        {
        }

        /// <summary>
        /// Address of a person field, from its offset in a staff record.
        /// </summary>
        private int PersonField(int staffOffset)
        {
            return PersonMemoryAddress + staffOffset - StaffOffsets.AddressUsedInGame;
        }

        public int PersonMemoryAddress
        {
            get { return personMemoryAddress; }
        }

        public uint PersonAddress
        {
            get { return (uint)personMemoryAddress; }
        }

        /// <summary>
        /// Relations, languages and retirements name a person by this address.
        /// </summary>
        public int AddressUsedInGame
        {
            get { return personMemoryAddress; }
        }

        public override int ID
        {
            get { return ProcessManager.ReadInt32(PersonField(StaffOffsets.Id)); }
        }

        public int UID
        {
            get { return ID; }
        }

        /// <summary>
        /// A person the game generated; false while StaffOffsets.Regen has no value.
        /// </summary>
        public bool IsRegen
        {
            get { return StaffOffsets.Regen > 0 && ProcessManager.ReadByte(PersonField(StaffOffsets.Regen)) != 0; }
        }

        /// <summary>
        /// Retirements name the person by this number.
        /// </summary>
        public int ItemRowNumber
        {
            get { return ID; }
        }

        public int SID
        {
            get { return ID; }
        }

        public int RowNumber
        {
            get { return ItemRowNumber; }
        }

        public virtual Contract Contract
        {
            get { return null; }
        }

        /// <summary>
        /// The club of the person's contract; null without one.
        /// </summary>
        public Club Club => Contract?.Club;

        #region Names

        public int FirstNameAddress
        {
            get { return ProcessManager.ReadInt32(PersonField(StaffOffsets.FirstName)); }
            set { ProcessManager.WriteInt32(value, PersonField(StaffOffsets.FirstName)); }
        }

        public int LastNameAddress
        {
            get { return ProcessManager.ReadInt32(PersonField(StaffOffsets.LastName)); }
            set { ProcessManager.WriteInt32(value, PersonField(StaffOffsets.LastName)); }
        }

        public int NickNameAddress
        {
            get { return ProcessManager.ReadInt32(PersonField(StaffOffsets.Nickname)); }
            set { ProcessManager.WriteInt32(value, PersonField(StaffOffsets.Nickname)); }
        }

        public string FirstName
        {
            get { return NameAt(FirstNameAddress); }
            set { new PersonName((uint)FirstNameAddress).Name = value; }
        }

        public string LastName
        {
            get { return NameAt(LastNameAddress); }
            set { new PersonName((uint)LastNameAddress).Name = value; }
        }

        public string Nickname
        {
            get { return NameAt(NickNameAddress); }
            set { new PersonName((uint)NickNameAddress).Name = value; }
        }

        public string NickName
        {
            get { return Nickname; }
            set { Nickname = value; }
        }

        /// <summary>
        /// A person without a name record (pointer 0) has an empty name.
        /// </summary>
        private static string NameAt(int nameAddress)
        {
            return nameAddress == 0 ? string.Empty : new PersonName((uint)nameAddress).Name;
        }

        public string SearchableNames
        {
            get
            {
                // With an empty nickname the result has two spaces, e.g. "Ann", "", "Lee" gives
                // "Ann  Lee".
                string[] search = { FirstName, " ", Nickname, " ", LastName };

                return String.Concat(search);
            }
        }

        /// <summary>
        /// The nickname when there is one, else first and last name.
        /// </summary>
        public string DisplayedName
        {
            get
            {
                string nickname = Nickname;
                if (!string.IsNullOrEmpty(nickname))
                    return nickname;
                return (FirstName + " " + LastName).Trim();
            }
        }

        public override string ToString()
        {
            return DisplayedName;
        }

        #endregion

        #region Birth and nation

        public DateTime Born
        {
            get { return ProcessManager.ReadDateTime(PersonField(StaffOffsets.DateOfBirth)); }
            set { ProcessManager.WriteDateTime(value, PersonField(StaffOffsets.DateOfBirth)); }
        }

        public DateTime DateOfBirth
        {
            get { return Born; }
            set { Born = value; }
        }

        /// <summary>
        /// Whole years from birth to the game's current date.
        /// </summary>
        public int Age
        {
            get { return AgeAt(Born, Global.IngameDate); }
            // Moves the birth date by whole years, so the person has that age on the game's date.
            set { Born = Born.AddYears(Age - value); }
        }

        internal static int AgeAt(DateTime born, DateTime date)
        {
            int age = date.Year - born.Year;
            if (date.Month < born.Month || (date.Month == born.Month && date.Day < born.Day))
                age--;
            return age;
        }

        public Nation Nation
        {
            get
            {
                int address = ProcessManager.ReadInt32(PersonField(StaffOffsets.Nationality));
                return address == 0 ? null : new Nation((uint)address);
            }
            set { ProcessManager.WriteInt32(value == null ? 0 : value.MemoryAddress, PersonField(StaffOffsets.Nationality)); }
        }

        public City CityOfBirth
        {
            get
            {
                int address = ProcessManager.ReadInt32(PersonField(StaffOffsets.CityOfBirth));
                return address == 0 ? null : new City((uint)address);
            }
            set { ProcessManager.WriteInt32(value == null ? 0 : value.MemoryAddress, PersonField(StaffOffsets.CityOfBirth)); }
        }

        /// <summary>
        /// The nation of the person's record first, then those its other-nationality relations
        /// name.
        /// </summary>
        public List<Nation> Nations
        {
            get
            {
                List<Nation> nations = new List<Nation>();
                Nation nation = Nation;
                if (nation != null)
                    nations.Add(nation);
                foreach (Relation relation in Relations)
                {
                    if (relation is OtherNationalityRelation && relation.ObjectAddress != 0)
                        nations.Add(new Nation(relation.ObjectAddress));
                }
                return nations;
            }
        }

        #endregion

        #region Caps and goals

        public byte IntCaps
        {
            get { return ProcessManager.ReadByte(PersonField(StaffOffsets.InternationalCaps)); }
            set { ProcessManager.WriteByte(value, PersonField(StaffOffsets.InternationalCaps)); }
        }

        public byte U21Caps
        {
            get { return ProcessManager.ReadByte(PersonField(StaffOffsets.U21InternationalCaps)); }
            set { ProcessManager.WriteByte(value, PersonField(StaffOffsets.U21InternationalCaps)); }
        }

        public byte IntGoals
        {
            get { return ProcessManager.ReadByte(PersonField(StaffOffsets.InternationalGoals)); }
            set { ProcessManager.WriteByte(value, PersonField(StaffOffsets.InternationalGoals)); }
        }

        public byte U21Goals
        {
            get { return ProcessManager.ReadByte(PersonField(StaffOffsets.U21InternationalGoals)); }
            set { ProcessManager.WriteByte(value, PersonField(StaffOffsets.U21InternationalGoals)); }
        }

        #endregion

        #region Relations, languages and retirement

        /// <summary>
        /// Address of the person's relation list: its first word points to the first relation,
        /// its second just past the last one.
        /// </summary>
        public int RelationsAddress
        {
            get { return ProcessManager.ReadInt32(PersonField(StaffOffsets.RelationsAddress)); }
        }

        public int RelationsTotal
        {
            get
            {
                int list = RelationsAddress;
                return list == 0 ? 0 : FMRTE_Framework.Memory.ReadArrayCount(list, RelationOffsets.RelationSize);
            }
        }

        public List<Relation> Relations
        {
            get
            {
                List<Relation> relations = new List<Relation>();
                int total = RelationsTotal;
                if (total <= 0)
                    return relations;
                int first = ProcessManager.ReadInt32(RelationsAddress);
                for (int i = 0; i < total; i++)
                {
                    Relation relation = Relation.CreateRelation((uint)(first + i * RelationOffsets.RelationSize));
                    relation.Owner = PersonAddress;
                    relation.OwnerType = this is Player ? EnumRelationOwnerType.Player : EnumRelationOwnerType.Staff;
                    relations.Add(relation);
                }
                return relations;
            }
        }

        /// <summary>
        /// How many relations the list has room for.
        /// </summary>
        public int MaxRelations
        {
            get
            {
                int list = RelationsAddress;
                return list == 0 ? 0 : FMRTE_Framework.Memory.ReadArrayCapacity(list, RelationOffsets.RelationSize);
            }
        }

        /// <summary>
        /// Takes the next relation of the list's room; null when the list is full.
        /// </summary>
        public Relation AddNewRelation()
        {
            int total = RelationsTotal;
            if (total >= MaxRelations)
                return null;
            FMRTE_Framework.Memory.WriteArrayCount(RelationsAddress, total + 1, RelationOffsets.RelationSize);
            return Relations[total];
        }

        /// <summary>
        /// Takes the relation out of the list: the last relation moves into its place.
        /// </summary>
        public void RemoveRelation(Relation relation)
        {
            int total = RelationsTotal;
            if (total == 0)
                return;
            uint last = (uint)(ProcessManager.ReadInt32(RelationsAddress) + (total - 1) * RelationOffsets.RelationSize);
            if (relation.wMemberOffset != last)
                ProcessManager.WriteBytes(ProcessManager.ReadBytes(last, RelationOffsets.RelationSize), relation.wMemberOffset);
            FMRTE_Framework.Memory.WriteArrayCount(RelationsAddress, total - 1, RelationOffsets.RelationSize);
        }

        public List<LanguageSpoken> Languages
        {
            get { return ObjectManager.LanguagesSpoken.FindAll(l => l.PlayerUsedAddress == AddressUsedInGame); }
        }

        public int NumberOfLanguagesSpoken
        {
            get { return Languages.Count; }
        }

        /// <summary>
        /// The person's entry in the game's retirement list; null when the person is not retiring.
        /// </summary>
        public Retire RetireDate
        {
            get { return ObjectManager.Retirements.Find(r => r.PlayerSID == ItemRowNumber); }
        }

        /// <summary>
        /// Set to false, the person's retirement entry no longer names the person.
        /// </summary>
        public bool IsRetiring
        {
            get { return RetireDate != null; }
            set
            {
                Retire retire = RetireDate;
                if (!value && retire != null)
                    retire.PlayerSID = -1;
            }
        }

        #endregion
    }
}
