/*
 * Wraps an agent record in the game's memory, reading and writing its fields through
 * Game.RAMHandler at AgentOffsets positions relative to BaseAddress. Names are fetched through
 * PersonName structures and cached in private fields, and the name setters write to memory, read
 * the stored text back and clear the caches that depend on it. Pointer fields such as nationality
 * and base are exposed as Nation wrappers. The client and relation lists are walked entry by entry
 * to build Player and Relation objects. AddNewRelation relies on RelationsTotal, MaxRelations and
 * Relations all reading the same relation list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using FMRTE_Framework.Converters;
using FMRTE_Framework.Offsets;

#pragma warning disable 747, 472, 612, 1591

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Apart from the name and searchable-name caches, every property reads or writes live memory
    /// on each access.
    /// </summary>
    [Serializable()]
	sealed class Agent : BaseObject
	{
        /// <summary>
        /// Empty means not yet read; the getters treat an empty value as a miss, so a name that
        /// really is empty is fetched again on every access.
        /// </summary>
        private string _firstName = string.Empty;
        private string _lastName = string.Empty;
		private string _commonName = string.Empty;

        /// <summary>
        /// Reinterprets the signed address as unsigned, so a negative int keeps the same 32-bit
        /// pattern.
        /// </summary>
        public Agent(int address) : this((uint)address) { }

        public Agent(uint p_baseAddress) : base(p_baseAddress) { }

        /// <summary>
        /// Distance from the agent record to the address the game knows the agent by.
        /// </summary>
        internal static int agentValueOffset
        {
            get { return AgentOffsets.AddressUsedInGame; }
        }

        /// <summary>
        /// Returns true at once when the game version's Search value is 7 or 8. Otherwise it reads
        /// three ints from fixed offsets around BaseAddress and returns false when the first equals
        /// either of two fixed values, or when all three are equal; every other case returns true.
        /// </summary>
        internal override bool isLShowing()
        {
            if (Game.Instance.Version.Search == 7 || Game.Instance.Version.Search == 8) return true;

            else
            {
                int lType = Game.RAMHandler.IntFromPtr(this.BaseAddress + 0x9E58);
                int lLong = Game.RAMHandler.IntFromPtr(this.BaseAddress + 0x9E58 + 0x21AF8);
                int lLat = Game.RAMHandler.IntFromPtr(this.BaseAddress + 0x9E58 - 0x21AA8);
                if (lType == 7342861 || lType == 7344208 || (lLong == lLat && lLong == lType)) return false;

                else return true;
            }
        }


        public string SearchableNames
		{
			get
			{
				// Built lazily from the names, with non-breaking spaces between them, then passed
				// through RemoveDiacritics. The name setters reset it to empty so it is rebuilt.
				if (string.IsNullOrEmpty(_searchableNames))
				{
                    _searchableNames = string.Concat(new string[] { this.FirstName, "\u00A0", this.LastName,
                        "\u00A0", this.CommonName });
					_searchableNames = _searchableNames.RemoveDiacritics();
				}

				return _searchableNames;
			}
		}

        /// <summary>
        /// The day the agent's birth date is counted from.
        /// </summary>
        private static DateTime BaseDate { get { return AgentOffsets.BaseDate; } }

		/// <summary>
		/// The record address plus AddressUsedInGame, the same offset agentValueOffset returns; a
		/// record at 0x1000 with an offset of 0x10 gives 0x1010.
		/// </summary>
		public UInt32 PersonMemoryAddress
		{
			get { return BaseAddress + AgentOffsets.AddressUsedInGame; }
		}

        public UInt32 FirstNameAddress
        {
            get { return Game.RAMHandler.AddressFromPtr(BaseAddress + AgentOffsets.FirstName); }
            // Pointing the name at another string clears the cached first name, so the next
            // FirstName read comes from the new address; the other two address setters do the same
            // for their names.
            set { Game.RAMHandler.AddressToPtr(value, BaseAddress + AgentOffsets.FirstName); _firstName = string.Empty; }
        }

        public UInt32 LastNameAddress
        {
            get { return Game.RAMHandler.AddressFromPtr(BaseAddress + AgentOffsets.LastName); }
            set { Game.RAMHandler.AddressToPtr(value, BaseAddress + AgentOffsets.LastName); _lastName = string.Empty; }
        }
        public UInt32 CommonNameAddress
        {
            get { return Game.RAMHandler.AddressFromPtr(BaseAddress + AgentOffsets.Nickname); }
            set { Game.RAMHandler.AddressToPtr(value, BaseAddress + AgentOffsets.Nickname); _commonName = string.Empty; }
        }

		public override Int32 ID
		{
			get	
			{ 
				return Game.RAMHandler.IntFromPtr(BaseAddress + AgentOffsets.Id);
			}
		}

		/// <summary>
		/// An empty CommonName falls back to first and last name joined by a non-breaking space, so
		/// Ann and Lee give Ann Lee; otherwise the common name alone is shown.
		/// </summary>
		public string DisplayedName
		{
			get 
			{ 
				return this.CommonName == "" ? string.Format("{0}{1}{2}", FirstName, "\u00A0", LastName) : this.CommonName;
			}
		}

        /// <summary>
        /// Each access builds a fresh PersonName from the current pointer, so a changed
        /// FirstNameAddress is picked up without any caching here.
        /// </summary>
        internal PersonName FirstNameStructure
        {
            get { return new PersonName(this.FirstNameAddress); }
        }

        internal PersonName LastNameStructure
        {
            get { return new PersonName(this.LastNameAddress); }
        }

        internal PersonName CommonNameStructure
        {
            get { return new PersonName(this.CommonNameAddress); }
        }

        public string FirstName
        {
            get
            {
                if (string.IsNullOrEmpty(_firstName)) _firstName = this.FirstNameStructure.Name;
                return _firstName;
            }
            set
            {
                this.FirstNameStructure.Name = value;
                // The cache is filled by reading memory back rather than from value, so it holds
                // whatever PersonName actually stored; the searchable names are cleared so they
                // are rebuilt with the new text.
                _firstName = this.FirstNameStructure.Name; _searchableNames = string.Empty;
            }
        }

        public string LastName
        {
            get
            {
                if (string.IsNullOrEmpty(_lastName)) _lastName = this.LastNameStructure.Name;
                return _lastName;
            }
            set
            {
                this.LastNameStructure.Name = value;
                _lastName = this.LastNameStructure.Name; _searchableNames = string.Empty;
            }
        }

        public string CommonName
        {
            get
            {
                if (string.IsNullOrEmpty(_commonName)) _commonName = this.CommonNameStructure.Name;
                return _commonName;
            }
            set
            {
                this.CommonNameStructure.Name = value;
                _commonName = this.CommonNameStructure.Name; _searchableNames = string.Empty;
            }
        }

        public DateTime Born
        {
            // Stored as a whole day count from BaseDate, so 10000 gives BaseDate plus 10000 days.
            // The setter casts TotalDays to int, dropping any time of day.
            get { return BaseDate + TimeSpan.FromDays(Game.RAMHandler.IntFromPtr(BaseAddress + AgentOffsets.Born)); }
            set { Game.RAMHandler.IntToPtr((int)(value - BaseDate).TotalDays, this.BaseAddress + AgentOffsets.Born); }
        }

        public int Age
        {
            // Whole days from birth to the in-game date, divided by 365 with integer division and
            // ignoring leap days: 7304 days gives 20.
            get { return Convert.ToInt32((Global.IngameDate - this.Born).Days / 365); }
        }

        private UInt32 NationalityAddress
		{
            get { return Game.RAMHandler.AddressFromPtr(BaseAddress + AgentOffsets.Nationality); }
            set { Game.RAMHandler.AddressToPtr(value, this.BaseAddress + AgentOffsets.Nationality); }
		}
		/// <summary>
		/// The setter stores the given nation's BaseAddress as the pointer; the getter wraps
		/// whatever address is stored.
		/// </summary>
		public Nation Nation
		{
			get { return new Nation(NationalityAddress); }
			set { NationalityAddress = value.BaseAddress; }
		}

        private UInt32 BasedAddress
        {
            get { return Game.RAMHandler.AddressFromPtr(BaseAddress + AgentOffsets.Based); }
            set { Game.RAMHandler.AddressToPtr(value, this.BaseAddress + AgentOffsets.Based); }
        }
        public Nation Based
        {
            get { return new Nation(BasedAddress); }
            set { BasedAddress = value.BaseAddress; }
        }

		public override string ToString()
		{
			return this.DisplayedName;
		}

		/// <summary>
		/// Signed single bytes read and written directly, with no range check here.
		/// </summary>
		public SByte Patience
		{
			get { return Game.RAMHandler.sbyteFromPtr(BaseAddress + AgentOffsets.Patience); } 
			set { Game.RAMHandler.sbyteToPtr(value, this.BaseAddress + AgentOffsets.Patience); }
		}

        public SByte AgentFeeDemands
        {
            get { return Game.RAMHandler.sbyteFromPtr(BaseAddress + AgentOffsets.AgentFeeDemands); }
            set { Game.RAMHandler.sbyteToPtr(value, this.BaseAddress + AgentOffsets.AgentFeeDemands); }
        }

        public SByte WillingnessToToutPlayers
        {
            get { return Game.RAMHandler.sbyteFromPtr(BaseAddress + AgentOffsets.WillingnessToToutPlayers); }
            set { Game.RAMHandler.sbyteToPtr(value, this.BaseAddress + AgentOffsets.WillingnessToToutPlayers); }
        }

        public Byte NumberOfClients
        {
            get
            {
                // Reads at the client list position with a second argument of 4 and keeps only the
                // low byte of the result, so at most 255 clients are counted.
                return (Byte)(Game.RAMHandler.IntFromPtr(this.BaseAddress + AgentOffsets.ClientList, 4));
            }
        }

		/// <summary>
		/// A new list is built on every access. PlayerStaff objects are added to a
		/// List&lt;Player&gt;, so PlayerStaff is a Player subtype.
		/// </summary>
		public List<Player> Clients
		{
			get 
			{
				List<Player> lClients = new List<Player>();

                Int32 lClientList = Game.RAMHandler.IntFromPtr(BaseAddress + AgentOffsets.ClientList);
                Byte lNumberOfClients = this.NumberOfClients;
				for (int i = 0; i < lNumberOfClients; i++)
				{
                    // Slot i sits POINTER_SIZE * i past the list pointer; the address stored there
                    // points at a class indicator, and the object base is that address minus the
                    // matching class's AddressUsedInGame.
                    UInt32 lPersMet = Game.RAMHandler.AddressFromPtr((UInt32)(lClientList + Constants.GeneralValues.POINTER_SIZE * i));
                    Int32 lClassIndBinder = Game.RAMHandler.IntFromPtr(lPersMet);

                    // Only players and player staff are returned. Other class indicators are
                    // skipped, as are clients that NORVATECUtilities.IsAllowed rejects.
                    if (lClassIndBinder == Global.version.MemoryAddresses.PlayerValue)
                    {
                        Player lClient = new Player((UInt32)(lPersMet - PlayerOffsets.AddressUsedInGame));
                        if (NORVATECUtilities.IsAllowed(lClient, AllowedType.Objects)) lClients.Add(lClient);
                    }

                    else if (lClassIndBinder == Global.version.MemoryAddresses.PlayerStaffValue)
                    {
                        PlayerStaff lClient = new PlayerStaff((UInt32)(lPersMet - PlayerStaffOffsets.AddressUsedInGame));
                        if (NORVATECUtilities.IsAllowed(lClient, AllowedType.Objects)) lClients.Add(lClient);
                    }
				}

				return lClients;
			}
		}

        private UInt32 RelationsAddress
        {
            get { return Game.RAMHandler.AddressFromPtr(BaseAddress + AgentOffsets.Relations); }
        }

        public Byte RelationsTotal
        {
            get 
            {
                // Both accessors read the relation list pointer again each time and pass
                // AgentOffsets.RelationsTotal along with it; the getter keeps only the low byte.
                UInt32 lRelAdd = Game.RAMHandler.AddressFromPtr(BaseAddress + AgentOffsets.Relations);
                return (Byte)Game.RAMHandler.IntFromPtr(lRelAdd, AgentOffsets.RelationsTotal);
            }
            set
            {
                UInt32 lRelAdd = Game.RAMHandler.AddressFromPtr(BaseAddress + AgentOffsets.Relations);
                Game.RAMHandler.IntToPtr(lRelAdd, value, AgentOffsets.RelationsTotal);
            }
        }

        public Byte MaxRelations
        {
            get
            {
                Int32 lRelAdd = Game.RAMHandler.IntFromPtr(BaseAddress + AgentOffsets.Relations);
                // Reads the byte 14 positions into the relation list, written as 6 + 8, and adds
                // one; a stored 5 gives a maximum of 6.
                return (Byte)(Game.RAMHandler.ByteFromPtr((UInt32)lRelAdd, 6 + 8) + 1);
            }
        }

        /// <summary>
        /// Takes the next relation of the list's room; null when the list is full.
        /// </summary>
        public Relation AddNewRelation()
        {
            // The total is raised before indexing, because Relations only reads as many entries as
            // RelationsTotal reports; with total 3 and MaxRelations 4 the total becomes 4 and
            // Relations[3] is returned from a freshly built array.
            int total = RelationsTotal;
            if (total >= MaxRelations)
                return null;
            RelationsTotal = (byte)(total + 1);
            return Relations[total];
        }

		public FMArray<Relation> Relations
        {
            get
            {
                Int32 lLen = this.RelationsTotal;
                // Totals of 99 or more return an empty collection instead of reading
                // memory.
                if ((lLen < 99))
                {
                    UInt32 lRelPointer = this.RelationsAddress;
                
                    // Slot addresses come from lNations.GetBaseAddress(i) once Address holds the
                    // list pointer, and the pointer stored in each slot is passed to
                    // Relation.CreateRelation.
                    FMArray<Relation> lNations = new FMArray<Relation>((int)Constants.COLLECTION_CAPACITY);
                    lNations.Address = lRelPointer;
                    for (Int32 i = 0; i < lLen; i++)
                    {
                        lNations.Add(Relation.CreateRelation(Game.RAMHandler.AddressFromPtr(lNations.GetBaseAddress(i))));
                    }
                    return lNations;
                }
                else return new FMArray<Relation>(0);
            }
        }

	}
}
