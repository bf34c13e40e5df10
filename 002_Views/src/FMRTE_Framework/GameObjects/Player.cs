/*
 * Wraps one player record in another process's memory, reading and writing each field at an offset
 * from the player's address through the Memory helpers, so most values are fetched on each access
 * rather than held in fields. Contract, future-contract and lived-in-country data are reached from
 * PersonAddress plus per-object offsets from Constants.StaticAndDynamicOffsets, and are often
 * followed through one or two pointers. Squad numbers, the wonderkid mark and international
 * retirement are read or changed through the relations in PersonalityArchive. CA, PA and asking
 * price go through a PlayerCache, and the scouting rating is held in _Rating between reads. Many
 * getters treat a pointer value of 0x1F or below as "nothing there".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Scouting;
using System.ComponentModel;
using System.Windows.Forms;

namespace FMRTE_Framework.GameObjects
{
    [Serializable]
    partial class Player : Person, IComparable<Player>
    {
        private bool _isTransferLido;
        private bool _isTransfer;
        /// <summary>
        /// Cache object built in the constructor with this player; CA, PA and AskValue all read or
        /// write through it instead of reading memory directly.
        /// </summary>
        private PlayerCache tmp;
        /// <summary>
        /// Rating held between reads of PlayerRating; null means it has not been computed yet for
        /// this instance.
        /// </summary>
        public FMRTE_Framework.Scouting.PlayerRating _Rating;
        /// <summary>
        /// In-game date at which _Rating was last computed; PlayerRating compares it with
        /// Global.IngameDate to decide whether to recompute.
        /// </summary>
        private System.DateTime lastRatingCalculation;

        /// <summary>
        /// The base Person gets the address shifted by PERSON_ADDRESS, while MemoryAddress is then
        /// set to the raw player address; every PlayerOffsets value used below is added to that raw
        /// address. The cache is created last, after MemoryAddress has been assigned.
        /// </summary>
        public Player(uint memoryAddress)
            : base((uint)(memoryAddress + Constants.PlayerOffsets.PERSON_ADDRESS))
        {
            MemoryAddress = (int)memoryAddress;
            tmp = new PlayerCache(this);
        }

        /// <summary>
        /// Casts to uint in an unchecked context, so a negative int becomes a large unsigned
        /// address rather than throwing.
        /// </summary>
        public Player(int memoryAddress)
            : this((uint)memoryAddress)
        {
        }

        /// <summary>
        /// Raw pointer to the player's team. Other members treat a value above 0x1F as a real team
        /// (Number, DaysInCountry). The setter writes the value as given, with no check.
        /// </summary>
        [ShowInGUI(false)]
        [ReadOnly(true)]
        public virtual uint TeamAddress
        {
            get
            {
                return Memory.ReadUInt32(this.MemoryAddress + Constants.PlayerOffsets.TEAM_ID);
            }
            set
            {
                Memory.WriteUInt32(value, this.MemoryAddress + Constants.PlayerOffsets.TEAM_ID);
            }
        }

        /// <summary>
        /// Read from the TEAM_ID slot shifted back by CareerOffsets.NATIONAL_TEAM, so it sits at a
        /// fixed distance before the club team pointer.
        /// </summary>
        [ShowInGUI(false)]
        [ReadOnly(true)]
        public virtual uint NationalTeamAddress
        {
            get
            {
                return Memory.ReadUInt32(this.MemoryAddress + Constants.PlayerOffsets.TEAM_ID - (int)Constants.CareerOffsets.NATIONAL_TEAM);
            }
            set
            {
                Memory.WriteUInt32(value, this.MemoryAddress + Constants.PlayerOffsets.TEAM_ID - (int)Constants.CareerOffsets.NATIONAL_TEAM);
            }
        }

        /// <summary>
        /// Maps the raw pointer to a Team object. On read, values of 0x1F or below give null. On
        /// write, null stores 0x02, which reads back as null, so null round-trips.
        /// </summary>
        public Team NationalTeam
        {
            get
            {
                uint addr = NationalTeamAddress;
                if (addr > 0x1F) return new Team(addr);
                else return null;
            }
            set
            {
                uint nextClubAddress = 0x02;//None

                if (value != null)
                    nextClubAddress = (uint)value.MemoryAddress;

                NationalTeamAddress = nextClubAddress;
            }
        }

        #region Information

        /// <summary>
        /// Retorna uma string com informações relevantes sobre o jogador.
        /// </summary>
        [ShowInGUI(false)]
        public virtual string Information
        {
            // Builds a new PlayerInformation on every read, and the setter discards its value.
            // CompareTo and ToString both use this text, so sorting players orders them by it.
            get
            {
                return new PlayerInformation(this).ToString();
            }
            set { }
        }

        /// <summary>
        /// Determina se o jogador é o jogador do usuário
        /// </summary>
        public virtual bool IsPlayer
        {
            // Compares the pointer stored at PERSON_ADDRESS with the person address of the first
            // entry in ObjectManager.Gamers.
            get
            {
                int Address = Memory.ReadInt32(this.MemoryAddress + Constants.PlayerOffsets.PERSON_ADDRESS);

                int ServerValue = ObjectManager.Gamers.Count > 0 ? ObjectManager.Gamers[0].PersonMemoryAddress : Constants.GeneralValues.NOT_FOUND;

                // When the gamer list is empty, ServerValue is NOT_FOUND and every player reports
                // true.
                return (Address == ServerValue || ServerValue == Constants.GeneralValues.NOT_FOUND) ? true : false;
            }
        }

        #region Information

        /// <summary>
        /// Número utilizado no cálculo das informações explícitas do jogador 
        /// </summary>
        [ShowInGUI(false)]
        [ReadOnly(true)]
        public int getInformationValue
        {
            // Starts at HIDDEN_ATTRIBUTES and adds one constant per condition that holds. For
            // example, an injured, banned player with no current contract information gives
            // HIDDEN_ATTRIBUTES + BANNED + INJURED.
            get
            {
                int InfoValue = (int)Constants.InformationValues.HIDDEN_ATTRIBUTES;

                // The contract term is added only when the contract exists, is not expired, and
                // reports CurrentInformation above zero.
                if (this.HasContract && this.Contract != null)
                    InfoValue += (this.Contract.CurrentInformation > 0) ? (int)Constants.InformationValues.CURRENT_INFORMATION : 0;

                if (this.DeclaredForNation)
                    InfoValue += (int)Constants.InformationValues.DECLARED_FOR_NATION;
                if (this.HasInternationalRetirement)
                    InfoValue += (int)Constants.InformationValues.INTERNATIONAL_RETIREMENT;
                if (this.IsBanned)
                    InfoValue += (int)Constants.InformationValues.BANNED;
                if (this.IsInjured)
                    InfoValue += (int)Constants.InformationValues.INJURED;

                return InfoValue;
            }
        }

        #endregion

        #endregion

        #region Comparer

        /// <summary>
        /// Casts with as, so comparing against a non-Player object leaves P null before Information
        /// is read.
        /// </summary>
        public override int CompareTo(Object obj)
        {
            Player P = obj as Player;

            return this.Information.CompareTo(P.Information);
        }

        /// <summary>
        /// Same ordering as the object overload: string comparison of the two Information texts.
        /// </summary>
        public int CompareTo(Player obj2)
        {
            return this.Information.CompareTo(obj2.Information);
        }

        #endregion

        #region Injuries

        [InternationalizedNameAttribute("Injury")]
        public virtual PlayerInjury PlayerInjury
        {
            get
            {
                // Returns only the first entry of PlayerInjuries, and only while the injury flag
                // byte is nonzero; otherwise null.
                if (IsInjured)
                {
                    MemoryCollection<PlayerInjury> PlayerInjuries = this.PlayerInjuries;

                    if (PlayerInjuries != null && PlayerInjuries.Count > 0)
                        return PlayerInjuries[0];
                }

                return null;
            }
        }

        /// <summary>
        /// Ponteiro que aponta para a lista de lesões
        /// </summary>
        public virtual uint InjuryAddress
        {
            // This one pointer is the parent for both the injury list and the ban count, which
            // sits at BAN_NUMBER past it.
            get { return Memory.ReadUInt32(this.MemoryAddress + Constants.PlayerOffsets.INJURY_PARENT); }
            set { Memory.WriteUInt32(value, this.MemoryAddress + Constants.PlayerOffsets.INJURY_PARENT); }
        }

        /// <summary>
        /// Determina o número de lesões que o jogador sofreu historicamente.
        /// </summary>
        [ShowInGUI(false)]
        public virtual int NumberOfInjuries
        {
            get
            {
                // Pointer values of 2 or below are treated as no list: the getter returns 0 and
                // the setter writes nothing.
                if (this.InjuryAddress > 0x00000002)
                {
                    uint Address = this.InjuryAddress;

                    return Memory.ReadArrayCount(Address, Constants.PlayerOffsets.INJURY_OBJECT_SIZE);
                }

                return 0;
            }
            set
            {
                if (this.InjuryAddress > 0x00000002)
                    Memory.WriteArrayCount(this.InjuryAddress, value, Constants.PlayerOffsets.INJURY_OBJECT_SIZE);
            }
        }

        public virtual bool IsInjured
        {
            // The same byte is read as the entry count by PlayerInjuries. Setting true writes 1,
            // so one entry is then read; setting false writes 0, which empties that list.
            get { return Memory.ReadByte(this.MemoryAddress + Constants.PlayerOffsets.INJURY_FLAG) > 0 ? true : false; }
            set
            {
                if (value == true)
                    Memory.WriteByte(1, this.MemoryAddress + Constants.PlayerOffsets.INJURY_FLAG);
                else
                    Memory.WriteByte(0, this.MemoryAddress + Constants.PlayerOffsets.INJURY_FLAG);
            }
        }

        public MemoryCollection<PlayerInjury> PlayerInjuries
        {
            get
            {
                // Starts empty with capacity 0, so a count at or above MAX_INJURIES returns an
                // empty collection with no parent address set.
                MemoryCollection<PlayerInjury> PlayerInjuries = new MemoryCollection<PlayerInjury>(0);

                int Settings = Memory.ReadByte(this.MemoryAddress + Constants.PlayerOffsets.INJURY_FLAG);

                // The loop bound is the flag byte itself, not NumberOfInjuries, so the two can
                // disagree.
                if (Settings < Constants.PlayerOffsets.MAX_INJURIES)
                {
                    uint InjuryAddress = this.InjuryAddress;

                    uint CapacityAddress = Memory.ReadUInt32(InjuryAddress);

                    PlayerInjuries.SetParentAddress(InjuryAddress);

                    for (int I = 0; I < Settings; I++)
                        PlayerInjuries.Add(new PlayerInjury(Memory.ReadUInt32(CapacityAddress + Constants.PlayerOffsets.INJURY_OBJECT_SIZE * I)));
                }

                return PlayerInjuries;
            }
        }
        #endregion

        #region Bans

        /// <summary>
        /// Determina o número de suspensões que o jogador teve historicamente.
        /// </summary>
        [ShowInGUI(false)]
        public virtual int NumberOfBans
        {
            get
            {
                if (this.InjuryAddress > 0x00000002)
                {
                    // Counted from the injury parent pointer plus BAN_NUMBER, so a player with no
                    // injury list (pointer of 2 or below) always reports 0 bans and ignores
                    // writes.
                    uint Address = this.InjuryAddress + Constants.PlayerOffsets.BAN_NUMBER;

                    return Memory.ReadArrayCount(Address, Constants.PlayerOffsets.BAN_OBJECT_SIZE);
                }

                return 0;
            }
            set
            {
                if (this.InjuryAddress > 0x00000002)
                    Memory.WriteArrayCount(this.InjuryAddress + Constants.PlayerOffsets.BAN_NUMBER, value, Constants.PlayerOffsets.BAN_OBJECT_SIZE);
            }
        }

        /// <summary>
        /// Determina se o jogador está suspenso ou não.
        /// </summary>
        public virtual bool IsBanned
        {
            // Any nonzero byte counts as banned; the setter normalises to exactly 1 or 0.
            get { return Memory.ReadByte(this.MemoryAddress + Constants.PlayerOffsets.BAN_FLAG) > 0 ? true : false; }
            set
            {
                if (value == true)
                    Memory.WriteByte(1, this.MemoryAddress + Constants.PlayerOffsets.BAN_FLAG);
                else
                    Memory.WriteByte(0, this.MemoryAddress + Constants.PlayerOffsets.BAN_FLAG);
            }
        }

        #endregion

        #region Nationalities
        public virtual string Nationalities
        {
            get
            {
                // Joins nation names with ", " and no trailing separator. Two nations A and B give
                // "A, B"; an empty list gives "".
                List<Nation> nats = Nations;
                string nationsString = "";
                int count = 0;
                foreach (Nation n in nats)
                {
                    if (count == 0)
                        nationsString += n.Name;
                    else
                        nationsString += ", " + n.Name;
                    count++;
                }

                return nationsString;
            }
        }
        #endregion
     
        #region Contracts and Values

        public virtual short CA
        {
            // CA and PA never touch memory here; both the read and the write go through the
            // PlayerCache built in the constructor.
            get { return tmp.CurrentAbility; }
            set { tmp.CurrentAbility = value; }
        }

        public virtual short PA
        {
            get { return tmp.PotentialAbility; }
            set { tmp.PotentialAbility = value; }
        }

        public virtual int Value
        {
            // The stored integer is converted through ValueConverter in both directions with the
            // same flag, so a value written here reads back through the inverse conversion.
            get { return ValueConverter.FromGameValue(Memory.ReadInt32(this.MemoryAddress + Constants.PlayerOffsets.VALUE_PROPERTY), true); }
            set
            {
                Memory.WriteInt32(ValueConverter.ToGameValue(value, true), this.MemoryAddress + Constants.PlayerOffsets.VALUE_PROPERTY);
            }
        }

        public virtual int AskValue
        {
            // Asking price comes from the cache; the setter is empty, so assignments are ignored.
            get { return tmp.AskingPrice; }
            set { }
        }

        [ShowInGUI(false)]
        public virtual DateTime JoinedClubDate
        {
            get
            {
                // Reads with the extra flag set to true, while the write passes no flag;
                // JoinedCountry follows the same pattern.
                return Memory.ReadDateTime(this.MemoryAddress + Constants.PlayerOffsets.JOIN_CLUB_DATE_PROPERTY, true);
            }
            set
            {
                Memory.WriteDateTime(value, this.MemoryAddress + Constants.PlayerOffsets.JOIN_CLUB_DATE_PROPERTY);
            }
        }

        #endregion

        #region Conditioning

        /// <summary>
        /// Conditioning, physical and reputation fields are plain 16-bit or byte reads and writes
        /// at fixed offsets, with no range check on values written.
        /// </summary>
        public virtual short MatchSharpness
        {
            get { return Memory.ReadInt16(this.MemoryAddress + Constants.PlayerOffsets.MATCH_SHARPNESS_PROPERTY); }
            set { Memory.WriteInt16(value, this.MemoryAddress + Constants.PlayerOffsets.MATCH_SHARPNESS_PROPERTY); }
        }

        public virtual short Condition
        {
            get { return Memory.ReadInt16(this.MemoryAddress + Constants.PlayerOffsets.CONDITION_PROPERTY); }
            set { Memory.WriteInt16(value, this.MemoryAddress + Constants.PlayerOffsets.CONDITION_PROPERTY); }
        }

        public short GameCondition
        {
            get
            {
                // Weighted mean of sharpness and condition divided by CONDITION_POINTS. Math.Round
                // uses round-half-to-even by default, so a quotient of 72.5 gives 72 and 73.5
                // gives 74.
                short GameCondition = (short)System.Math.Round(((this.MatchSharpness * (double)Constants.GeneralValues.MATCH_SHARPNESS_FACTOR) +
                    (this.Condition * (double)Constants.GeneralValues.CONDITION_FACTOR)) / (double)Constants.GeneralValues.CONDITION_POINTS);

                return GameCondition;
            }
        }

        public virtual short Jadedness
        {
            get { return Memory.ReadInt16(this.MemoryAddress + Constants.PlayerOffsets.JADEDNESS_PROPERTY); }
            set { Memory.WriteInt16(value, this.MemoryAddress + Constants.PlayerOffsets.JADEDNESS_PROPERTY); }
        }

        public virtual short Height
        {
            get { return Memory.ReadInt16(this.MemoryAddress + Constants.PlayerOffsets.HEIGHT_PROPERTY); }
            set { Memory.WriteInt16(value, this.MemoryAddress + Constants.PlayerOffsets.HEIGHT_PROPERTY); }
        }

        public virtual short Weight
        {
            get { return Memory.ReadInt16(this.MemoryAddress + Constants.PlayerOffsets.WEIGHT_PROPERTY); }
            set { Memory.WriteInt16(value, this.MemoryAddress + Constants.PlayerOffsets.WEIGHT_PROPERTY); }
        }

        public virtual byte Morale
        {
            get { return Memory.ReadByte(this.MemoryAddress + Constants.PlayerOffsets.MORALE_PROPERTY); }
            set { Memory.WriteByte(value, this.MemoryAddress + Constants.PlayerOffsets.MORALE_PROPERTY); }
        }

        #endregion

        #region Reputation

        public virtual short WorldReputation
        {
            get { return Memory.ReadInt16(this.MemoryAddress + Constants.PlayerOffsets.WORLD_REPUTATION_PROPERTY); }
            set { Memory.WriteInt16(value, this.MemoryAddress + Constants.PlayerOffsets.WORLD_REPUTATION_PROPERTY); }
        }

        public virtual short CurrentReputation
        {
            get { return Memory.ReadInt16(this.MemoryAddress + Constants.PlayerOffsets.CURRENT_REPUTATION_PROPERTY); }
            set { Memory.WriteInt16(value, this.MemoryAddress + Constants.PlayerOffsets.CURRENT_REPUTATION_PROPERTY); }
        }

        public virtual short HomeReputation
        {
            get { return Memory.ReadInt16(this.MemoryAddress + Constants.PlayerOffsets.HOME_REPUTATION_PROPERTY); }
            set { Memory.WriteInt16(value, this.MemoryAddress + Constants.PlayerOffsets.HOME_REPUTATION_PROPERTY); }
        }

        #endregion

        #region Reputation
        
        #region Contracts

        public List<Contract> Contracts
        {
            get
            {
                // Up to three entries, always in the order main, loan, future, each added when its
                // pointer is nonzero. NumberOfContracts uses the same tests, so its value equals
                // this list's Count.
                List<Contract> list = new List<Contract>();

                if (FIRST_CONTRACT_ADDRESS > 0x00000000)
                    list.Add(Contract);

                if (SECOND_CONTRACT_ADDRESS > 0x00000000)
                    list.Add(LoanContract);

                if (FutureContractListAddress.First > 0x00000000)
                    list.Add(FutureContract);

                return list;
            }
        }

        [ShowInGUI(false)]
        public virtual bool HasFutureContract
        {
            get
            {
                // Reads FutureContract up to twice, and each read rescans the future-contract
                // entries in memory.
                return (FutureContract != null) && (FutureContract.IsExpired == false) ? true : false;
            }
        }

        [ShowInGUI(false)]
        public virtual bool HasContract
        {
            get
            {
                // Because Contract falls back to Contract.Instance(0x2F) instead of returning
                // null, this result depends on what IsExpired reports for that fallback.
                return (Contract != null) && (Contract.IsExpired == false) ? true : false;
            }
        }

        [ShowInGUI(false)]
        public virtual bool HasLoanContract
        {
            // Also requires NumberOfContracts above zero, which costs three more pointer reads.
            get { return NumberOfContracts > 0x00 && LoanContract != null && LoanContract.IsExpired == false ? true : false; }
        }

        public override Contract Contract
        {
            get
            {
                // Uses FIRST_CONTRACT_ADDRESS when it is above 0x1F; otherwise Contract.Instance
                // is called with 0x2F instead of returning null here.
                uint contractMemoryAddress = FIRST_CONTRACT_ADDRESS;

                if (contractMemoryAddress > 0x1F)
                    return Contract.Instance(contractMemoryAddress);
                else
                    return Contract.Instance(0x2F);
            }
        }

        public uint OtherContractsAddress
        {
            get
            {
                // Starts from PersonAddress plus the PERSON_PARENT offset for this object. When
                // HasLoanContractDynamicAddress is set, the pointer stored there is followed and
                // its target is returned instead of the slot address.
                ulong staticMemoryAddress = PersonAddress;
                short dynamicAddressOffset = Constants.StaticAndDynamicOffsets.PERSON_PARENT.GetOffset(this);
                uint parentAddress = (uint)((long)staticMemoryAddress + dynamicAddressOffset);
                bool loanContractDynamicAddress = Constants.StaticAndDynamicOffsets.HasLoanContractDynamicAddress;
                if (loanContractDynamicAddress)
                {
                    uint dynamicMemoryAddress = Memory.ReadUInt32(parentAddress);
                    parentAddress = dynamicMemoryAddress;
                }
                return parentAddress;
            }
            set
            {
                // The setter always writes into the slot at PersonAddress + offset, whether or not
                // the getter would dereference it.
                uint otherContractsAddress = value;
                ulong staticMemoryAddress = PersonAddress;
                short dynamicAddressOffset = Constants.StaticAndDynamicOffsets.PERSON_PARENT.GetOffset(this);
                Memory.WriteUInt32(otherContractsAddress, (long)staticMemoryAddress + dynamicAddressOffset);
            }
        }
       
        [ShowInGUI(false)]
        [ReadOnly(true)]
        public uint LoanContractAddress
        {
            get
            {
                // Offset from OtherContractsAddress, so it follows the same dynamic-address rule
                // as that property.
                int dynamicMemoryAddress = Constants.CareerOffsets.HAS_LOAN_CONTRACT_ADDRESS;
                return Memory.ReadUInt32(OtherContractsAddress + dynamicMemoryAddress);
            }
            set
            {
                int staticMemoryAddress = Constants.CareerOffsets.HAS_LOAN_CONTRACT_ADDRESS;
                Memory.WriteUInt32(value, OtherContractsAddress + staticMemoryAddress);
            }
        }

        [InternationalizedNameAttribute("LoanContract")]
        public virtual Contract LoanContract
        {
            get
            {
                // Built from SECOND_CONTRACT_ADDRESS, not from LoanContractAddress, with the same
                // 0x1F / 0x2F fallback as Contract.
                uint contractMemoryAddress = SECOND_CONTRACT_ADDRESS;

                if (contractMemoryAddress > 0x1F)
                    return Contract.Instance(contractMemoryAddress);
                else
                    return Contract.Instance(0x2F);
            }
        }

        [ShowInGUI(false)]
        public byte NumberOfContracts
        {
            get
            {
                // Returns 0 to 3. The future-contract term counts only whether the first pointer
                // is set, not how many future contracts exist.
                byte numberOfContracts = 0x00;

                if (FIRST_CONTRACT_ADDRESS > 0x00000000)
                    numberOfContracts += 1;

                if (SECOND_CONTRACT_ADDRESS > 0x00000000)
                    numberOfContracts += 1;

                if (FutureContractListAddress.First > 0x00000000)
                    numberOfContracts += 1;

                return numberOfContracts;
            }
        }

        #endregion

        #region Transfer

        public Transfer Transfer
        {
            // Creates a new Transfer on the person address at every access; nothing is held
            // between reads.
            get { return new Transfer(PersonAddress); }
        }

        #endregion

        #region Future management contracts

        [ReadOnly(true)]
        [ShowInGUI(false)]
        public FutureContractList FutureContractListAddress
        {
            get
            {
                // The list header starts at PersonAddress plus the per-object HasFutureContract
                // offset and is wrapped fresh on every read.
                return new FutureContractList((uint)((long)PersonAddress + Constants.StaticAndDynamicOffsets.HasFutureContract.GetOffset(this)));
            }
            set
            {
                // The header is three consecutive slots: First at the base, Second at base +
                // POINTER_SIZE, and the count at base + 2 × POINTER_SIZE. The offset is looked up
                // again for each slot, but each time it comes from the same call.
                uint firstContractAddress = value.First;

                ulong staticMemoryAddressFirstContract = PersonAddress;
                short dynamicAddressOffset = Constants.StaticAndDynamicOffsets.HasFutureContract.GetOffset(this);
                Memory.WriteUInt32(firstContractAddress, (long)staticMemoryAddressFirstContract + dynamicAddressOffset);

                //Segunda (e seguintes) contratos, de gestão futura
                uint secondContractAddress = value.Second;

                ulong staticMemoryAddressSecondContract = PersonAddress;
                short secondAddressOffset = Constants.StaticAndDynamicOffsets.HasFutureContract.GetOffset(this);
                Memory.WriteUInt32(secondContractAddress, (long)staticMemoryAddressSecondContract + secondAddressOffset + Constants.GeneralValues.POINTER_SIZE);

                //Número de contratos
                uint numberOfContracts = value.NumberOfContracts;

                ulong staticMemoryAddressNumberOfContracts = PersonAddress;
                short numberAddressOffset = Constants.StaticAndDynamicOffsets.HasFutureContract.GetOffset(this);
                Memory.WriteUInt32(numberOfContracts, (long)staticMemoryAddressNumberOfContracts + numberAddressOffset + Constants.GeneralValues.POINTER_SIZE * 2);
            }
        }

        public int NumberOfFutureContracts
        {
            get
            {
                ulong staticMemoryAddress = PersonAddress;
                short dynamicAddressOffset = Constants.StaticAndDynamicOffsets.HasFutureContract.GetOffset(this);
                // Count of future contracts, taken from the same header with
                // PlayerContractStructSize as the element size.
                int address = Memory.ReadArrayCount((long)staticMemoryAddress + dynamicAddressOffset, Constants.GeneralValues.PlayerContractStructSize);
                return address;
            }
        }

        public List<Contract> FutureContracts
        {
            get
            {
                //pegar primeiro contrato de gestão futura
                uint addressPtr1 = FutureContractListAddress.First;

                //numero de contratos de gestão futura
                int number = NumberOfFutureContracts;

                List<Contract> contracts = new List<Contract>();

                for (int x = 0; x < number; x++)
                {
                    // Two hops per entry: read the value in slot x of the array at First, add
                    // MAX_NUMBER_ADDRESS, then read the contract pointer stored there. An empty
                    // header gives an empty list.
                    uint c = Memory.ReadUInt32(addressPtr1 + Constants.GeneralValues.PlayerContractStructSize * x) + (uint)Constants.GeneralValues.MAX_NUMBER_ADDRESS;

                    contracts.Add(Contract.Instance(Memory.ReadUInt32(c)));
                }

                return contracts;
            }
        }

        public byte FutureContractFlag
        {
            // Always reports EMPTY_VALUE, and writes are ignored.
            get { return (byte)Constants.GeneralValues.EMPTY_VALUE; }
            set { }
        }

        [ShowInGUI(false)]
        public Contract FutureContract
        {
            get
            {
                // Walks the same entries as FutureContracts, but reads each one's flag byte at
                // CONTRACT_FLAG and its contract pointer at STRUCT_OFFSET.
                uint futureContracListAddress = FutureContractListAddress.First;

                int number = NumberOfFutureContracts;

                for (int i = 0; i < number; i++)
                {
                    int address = Memory.ReadInt32(futureContracListAddress + Constants.GeneralValues.PlayerContractStructSize * i);

                    int structOffset = address + Constants.ContractOffsets.STRUCT_OFFSET;

                    int flagAddress = address + Constants.ContractOffsets.CONTRACT_FLAG;

                    byte ContractFlag = Memory.ReadByte(flagAddress);

                    // The first entry whose flag equals GeneralValues.CONTRACT_FLAG wins; if none
                    // match, or the count is 0, the result is null.
                    if (ContractFlag == Constants.GeneralValues.CONTRACT_FLAG)
                        return Contract.Instance(Memory.ReadUInt32(structOffset));
                }

                return null;
            }
        }
        #endregion
        #endregion

        #region PlayerRating

        /// <summary>
        /// Permite acessar a avaliação geral do jogador a partir da classe <see cref="FMRTE_Framework.Scouting.Scout"/>.
        /// </summary>
        public FMRTE_Framework.Scouting.PlayerRating PlayerRating
        {
            get
            {
                // On first read, a PlayerStatic snapshot is built and passed by reference to
                // Scout.RateThisPlayer, and the rating is stored in _Rating along with the in-game
                // date.
                if (_Rating == null)
                {
                    PlayerStatic stats = new PlayerStatic(this);
                    lastRatingCalculation = Global.IngameDate;                   
                    _Rating = Scout.RateThisPlayer(ref stats);
                    stats = null;
                    return _Rating;
                }
                else
                {
                    // The tick difference between now and the last calculation is turned into a
                    // DateTime, so the elapsed span is read as a date counted from year one. The
                    // rating is recomputed when that date's Month is above zero.
                    System.DateTime elapsedTime = new System.DateTime((long)(Global.IngameDate.Ticks - lastRatingCalculation.Ticks));
                    //refresh rating every month
                    if (elapsedTime.Month > 0)
                    {
                        PlayerStatic stats = new PlayerStatic(this);
                        lastRatingCalculation = Global.IngameDate;
                        _Rating = Scout.RateThisPlayer(ref stats);
                        stats = null;
                        return _Rating;
                    }
                    
                    return _Rating;
                }
            }
        }

        public FMRTE_Framework.Scouting.PlayerPositionalRating PositionRate(EnumPlayerPositions position)
        {
            // Not held: each call builds a new PlayerStatic snapshot and asks Scout for the rating
            // at that one position.
            PlayerStatic pl = new PlayerStatic(this);
            return Scout.getPositionalPositionRating(pl, position);
        }
        #endregion

        #region Attributes

        /// <summary>
        /// Read through ProcessManager as a signed 32-bit value and cast to uint, and read again on
        /// every access, so the views below follow whatever the pointer holds at that moment.
        /// </summary>
        [ShowInGUI(false)]
        internal virtual uint AttributesAddress
        {
            // All five attribute views below are built from the skills block this address points to.
            get { return (uint)ProcessManager.ReadInt32(this.MemoryAddress + Constants.PlayerOffsets.ATTRIBUTES); }
        }

        /// <summary>
        /// Each access returns a new view object; holding one keeps the block address read at that
        /// time.
        /// </summary>
        public virtual GoalKeeperAttributes GoalKeeperAttributes
        {
            get
            {
                return new GoalKeeperAttributes(this.AttributesAddress);
            }
        }

        public virtual MentalAttributes MentalAttributes
        {
            get
            {
                return new MentalAttributes(this.AttributesAddress);
            }
        }

        public virtual PhysicalAttributes PhysicalAttributes
        {
            get
            {
                return new PhysicalAttributes(this.AttributesAddress);
            }
        }

        public virtual HiddenAttributes HiddenAttributes
        {
            get
            {
                return new HiddenAttributes(this.AttributesAddress);
            }
        }

        public virtual TechnicalAttributes TechnicalAttributes
        {
            get
            {
                return new TechnicalAttributes(this.AttributesAddress);
            }
        }

        #endregion

        #region Positions

        public virtual Positions Positions
        {
            get
            {
                // Built from the player's own address, not from the attribute block pointer.
                return new Positions((uint)MemoryAddress);
            }
        }

        #endregion

        #region Personal Information

        [ShowInGUI(false)]
        public virtual PersonalityAttributes PersonalityAttributes
        {
            get
            {
                // Uses PersonalityAddress from the base person rather than any player offset.
                return new PersonalityAttributes(PersonalityAddress);
            }
        }

        #region Preferred General Movements

        /// <summary>
        /// Determina os movimentos preferidos do jogador.
        /// </summary>
        public virtual long PreferedMoves
        {
            // 64-bit mask with one bit per move; SetPreferedMove and IsPreferedMove address it
            // with 1-based indices.
            get { return Memory.ReadInt64(this.MemoryAddress + Constants.PlayerOffsets.PREFERRED_GENERAL_MOVEMENTS); }
            set { Memory.WriteInt64(value, this.MemoryAddress + Constants.PlayerOffsets.PREFERRED_GENERAL_MOVEMENTS); }
        }

        #endregion

        /// <summary>
        /// Modifica o bit correpondente ao indice selecionado em PreferedMoves
        /// </summary>
        /// <param name="InfoIndex">Indice da informação na lista de informações existentes</param>
        /// <param name="InfoMark">True define o bit como 1, caso False o bit recebe o valor 0</param>
        [ShowInGUI(false)]
        public void SetPreferedMove(int InfoIndex, bool InfoMark)
        {
            // Index n maps to bit n − 1: index 1 gives mask 1, and index 3 gives 4. With
            // PreferedMoves = 5 (binary 101), SetPreferedMove(2, true) finds 5 & 2 = 0, so it
            // writes 5 ^ 2 = 7.
            long Move = (long)System.Math.Pow(2, InfoIndex - 1);

            long InfoBits = this.PreferedMoves;

            long ResultBits = InfoBits & Move; //Joga na variavel o valor lido da memoria e verifica se a informão ja esta marcada.

            // XOR runs only when the current bit differs from InfoMark, so repeating a call writes
            // nothing. For example, SetPreferedMove(1, true) on 5 leaves memory untouched.
            if (ResultBits != Move && InfoMark == true || ResultBits == Move && InfoMark == false)
            {
                InfoBits = InfoBits ^ Move; //Troca o bit referente ao indice passado.

                this.PreferedMoves = InfoBits;
            }
        } //True define bit do indice passado como 1, caso False o bit recebe o valor 0.

        /// <summary>
        /// Verifica se a informação do indice passado esta marcada como true, caso esteja retorna true.
        /// </summary>
        /// <param name="InfoIndex">Indice da informação na lista de informações existentes</param>
        /// <returns></returns>
        [ShowInGUI(false)]
        public bool IsPreferedMove(int InfoIndex)
        {
            // An index below 1 makes Math.Pow return a fraction that casts to mask 0, and then the
            // equality test below is true.
            long Move = (long)System.Math.Pow(2, InfoIndex - 1);

            long InfoBits = this.PreferedMoves;

            long ResultBits = InfoBits & Move;//Joga na variavel o valor lido da memoria e verifica se a informão ja esta marcada.

            if (ResultBits == Move)
                return true;
            else
                return false;
        }

        #endregion

        #region General

        #region Squad Status

        [InternationalizedNameAttribute("SquadNumber")]
        public virtual sbyte Number 
        { 
            get 
            {
                // With no team pointer above 0x1F the number is 0. Otherwise a
                // CompetitionRegistrationRelation pointing at the team takes priority over the
                // contracts.
                uint address = TeamAddress;

                if (address > 0x1F)
                {
                    // The relation's PlayerID field holds the team address here, and ExtraValue
                    // holds the number.
                    var pers = PersonalityArchive;
                    if (pers != null && NumberOfRelations > 0)
                    {
                        foreach (Relation r in pers)
                        {
                            if (r is CompetitionRegistrationRelation && r.PlayerID == address)
                                return (sbyte)r.ExtraValue;
                        }
                    }

                    // The loan contract's number is used before the main contract's; with neither
                    // active, the result is 0.
                    if (HasLoanContract && LoanContract.IsExpired == false)
                        return LoanContract.SquadNumber;
                    else if (HasContract && Contract.IsExpired == false)
                        return Contract.SquadNumber;
                    else
                        return (sbyte)0;
                }
                else
                    return (sbyte)0;
            }
            set 
            {
                // Unlike the getter, the setter updates the contracts first and then the
                // relations, and does nothing at all when the team pointer is 0x1F or below.
                uint address = TeamAddress;

                // The loan and main checks are independent ifs, so both contracts get the number
                // when both are active.
                if(address > 0x1F)
                {
                    //salva nos contratos
                    if (HasLoanContract && LoanContract.IsExpired == false)
                        LoanContract.SquadNumber = value;
                    if (HasContract && Contract.IsExpired == false)
                        Contract.SquadNumber = value;

                    //então por dedução é uma relação no futebol que possui o jogador
                    if (PersonalityArchive != null && NumberOfRelations > 0)
                    {
                        // An existing registration relation for this team only has its ExtraValue
                        // overwritten; the cast to byte stores a negative sbyte as its
                        // two's-complement byte.
                        Relation squadNumber = PersonalityArchive.Find(r => r is CompetitionRegistrationRelation && r.PlayerID == address);

                        if (squadNumber != null)
                        {
                            squadNumber.ExtraValue = (byte)value;
                        }
                        else
                        {
                            // If no relation exists for this team, the first relation whose exact
                            // type is FormedAtClubRelation is retargeted to the team.
                            // GetType().Equals does not match derived types. If there is no such
                            // relation, only the contracts change.
                            squadNumber = PersonalityArchive.Find(r => r.GetType().Equals(typeof(FormedAtClubRelation)));
                            if(squadNumber != null && address > 0x1F)
                            {
                                //ok, existe uma relação que pode ser sobreposta
                                squadNumber.PlayerID = address;
                                squadNumber.ExtraValue = (byte)value;
                            }
                        }
                    }
                }
            }
        }
        #endregion

        [ShowInGUI(false)]
        public virtual DateTime JoinedCountry
        {
            get
            {
                // Read with the extra flag set to true, and written without it, the same as
                // JoinedClubDate.
                return Memory.ReadDateTime(this.MemoryAddress + Constants.PlayerOffsets.JOIN_COUNTRY_PROPERTY, true);
            }
            set
            {
                Memory.WriteDateTime(value, this.MemoryAddress + Constants.PlayerOffsets.JOIN_COUNTRY_PROPERTY);
            }
        }

        public virtual short DaysInCountry
        {
            // Finds the lived-in entry whose team's nation matches the primary nation of the
            // current team's nation. Returns 0 when there is no entry, no team, no primary nation
            // above 0x1F, or no match.
            get
            {
                List<LivedInCountry> countriesLivedIn = CountriesLivedIn;

                if(countriesLivedIn != null && countriesLivedIn.Count > 0)
                {
                    uint teamAddress = TeamAddress;

                    if (teamAddress > 0x1F)
                    {
                        Nation primaryNation = new Team(teamAddress).Nation.PrimaryNation;

                        if (primaryNation.MemoryAddress > 0x1F)
                        {
                            LivedInCountry liv = countriesLivedIn.Find(r => IsCurrentTeamCountry(r, (uint)primaryNation.MemoryAddress));

                            return liv != null ? liv.TimeLivedInPlayerCountry : (short)0;
                        }
                    }
                }

                return 0;
            }
            set
            {
                List<LivedInCountry> countriesLivedIn = CountriesLivedIn;

                if (countriesLivedIn != null && countriesLivedIn.Count > 0)
                {
                    uint teamAddress = TeamAddress;

                    if (teamAddress > 0x1F)
                    {
                        Nation primaryNation = new Team(teamAddress).Nation.PrimaryNation;

                        if (primaryNation.MemoryAddress > 0x1F)
                        {
                            //vamos adicionar os dias na nacionalidade primária
                            LivedInCountry liv = countriesLivedIn.Find(r => r.Team != null && r.Team.Nation.MemoryAddress == primaryNation.MemoryAddress);

                            // Two entries are involved: liv is matched by nation, and current is
                            // matched by the exact team address.
                            LivedInCountry current = countriesLivedIn.Find(r => r.TeamAddress == teamAddress);

                            if (current != null)
                            {
                                int prev = liv != null ? liv.TimeLivedInPlayerCountry : 0;
                                // The current-team entry is shifted by the difference. For
                                // example, prev 100, value 150 and current at 30 gives current 80,
                                // then liv is set to 150. If both are the same entry, it ends at
                                // 150.
                                current.TimeLivedInPlayerCountry += (short)(value - prev);
                            }

                            if (liv != null)
                                liv.TimeLivedInPlayerCountry = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Entries with no team never match; otherwise the team's nation address is compared with
        /// the one given.
        /// </summary>
        private bool IsCurrentTeamCountry(LivedInCountry c, uint nationMemoryAddress)
        {
            Team team = c.Team;

            return team != null && team.Nation.MemoryAddress == nationMemoryAddress;
        }

        public virtual List<LivedInCountry> CountriesLivedIn
        {
            get
            {
                // The parent pointer sits at PersonAddress plus the LivedInCountries offset. Both
                // the count and the array pointer are read at LIVED_COUNTIES past that parent.
                ulong staticMemoryAddress = PersonAddress;
                short dynamicAddressOffset = Constants.StaticAndDynamicOffsets.LivedInCountries.GetOffset(this);

                uint parentAddress = Memory.ReadUInt32((long)staticMemoryAddress + dynamicAddressOffset);

                int count = Memory.ReadArrayCount(parentAddress + Constants.PlayerOffsets.LIVED_COUNTIES, Constants.CountriesLivedInOffsets.LIVEDIN_OBJECT_SIZE);

                uint list = Memory.ReadUInt32(parentAddress + Constants.PlayerOffsets.LIVED_COUNTIES);

                List<LivedInCountry> countries = new List<LivedInCountry>();

                // A count above MAX_COUNTRIES returns null rather than an empty list, so callers
                // check for null as well as Count.
                if (count > Constants.CountriesLivedInOffsets.MAX_COUNTRIES)
                    return null;

                for (int i = 0; i < count; i++)
                    countries.Add(new LivedInCountry(Memory.ReadUInt32(list + Constants.CountriesLivedInOffsets.LIVEDIN_OBJECT_SIZE * i)));

                return countries;
            }
        }

        public virtual List<Club> InterestedClubs
        {
            get
            {
                // An INTERESTED_CLUBS offset of zero switches the feature off, and an empty list
                // is returned.
                if (Constants.PlayerOffsets.INTERESTED_CLUBS == 0x00000000)
                    return new List<Club>();

                List<Club> ActualInterestedClubs = new List<Club>();

                int clubCount = Memory.ReadArrayCount(this.MemoryAddress + Constants.PlayerOffsets.INTERESTED_CLUBS, Constants.GeneralValues.POINTER_SIZE);

                int memoryAddress = Memory.ReadInt32(this.MemoryAddress + Constants.PlayerOffsets.INTERESTED_CLUBS);

                for (int i = 0; i < clubCount; i++)
                {
                    int IDClub = Memory.ReadInt32(memoryAddress + Constants.GeneralValues.POINTER_SIZE * i);

                    // Each slot holds a club ID, and each one runs a linear search over
                    // ObjectManager.Clubs. IDs with no match are skipped, so the list can be
                    // shorter than NumberOfInterestedClubs.
                    Club Club = ObjectManager.Clubs.Find(delegate(Club clu) { return clu.ID == IDClub; });

                    if (Club != null)
                        ActualInterestedClubs.Add(Club);
                }

                return ActualInterestedClubs;
            }
        }

        public virtual string InterestedClubsString
        {
            get
            {
               // Same joining rule as Nationalities: names separated by ", ", and "" when no club
               // resolves.
               List<Club> clubsString = InterestedClubs;

               string allInterestedClubs = "";

               int count = 0;
               foreach (Club c in clubsString)
               {
                   if (count == 0)
                       allInterestedClubs += c.Name;
                   else
                       allInterestedClubs += ", " + c.Name;
                   count++;
               }

               return allInterestedClubs;
            }
        }

        public virtual int NumberOfInterestedClubs
        {
            get
            {
                // Raw slot count from memory, including IDs that InterestedClubs could not
                // resolve.
                return Constants.PlayerOffsets.INTERESTED_CLUBS != 0x0 ? Memory.ReadArrayCount(this.MemoryAddress + Constants.PlayerOffsets.INTERESTED_CLUBS, Constants.GeneralValues.POINTER_SIZE) : 0x0;
            }
        }

        public virtual bool IsInterestedInClub(int ClubIndex)
        {
            // Compares the stored IDs with ClubIndex directly, without going through
            // ObjectManager.Clubs.
            if (Constants.PlayerOffsets.INTERESTED_CLUBS == 0x00000000)
                return false;

            int NumberCount = Memory.ReadArrayCount(this.MemoryAddress + Constants.PlayerOffsets.INTERESTED_CLUBS, Constants.GeneralValues.POINTER_SIZE);
            uint Address = Memory.ReadUInt32(this.MemoryAddress + Constants.PlayerOffsets.INTERESTED_CLUBS);

            for (int I = 0; I < NumberCount; I++)
            {
                int ID = Memory.ReadInt32((Address + Constants.GeneralValues.POINTER_SIZE * I));

                if (ID == ClubIndex)
                    return true;
            }

            return false;
        }

        #region WonderKid

        /// <summary>
        /// All three thresholds must hold. For example, age 15, CA 110, PA 120 is a wonderkid, but
        /// the same player with PA 119 or age 16 is not.
        /// </summary>
        public bool IsWonderKid
        {
            get
            {
                //Marca os jogadores como WonderKid
                if (this.Age <= 15 && this.CA >= 110 && this.PA >= 120)
                    return true;
                else
                    return false;
            }
        }

        public void SetAsWonderKid()
        {
            Player P = this; //Salva player na variavel P.

            // Needs a non-empty relation archive and uses the first relation owned by a Player as
            // a template; with none, nothing changes.
            if (P != null && P.PersonalityArchive != null && P.NumberOfRelations > 0x00) //Verifica condições para bloco.
            {
                Relation Arch = P.PersonalityArchive.Find(r => r.OwnerType == EnumRelationOwnerType.Player);

                if (Arch == null)
                    return;

                //Marca o jogador como WonderKid
                Arch = Arch.Clone(RelationSubType.WonderKid);

                // The clone, not the template, receives this player's raw address as PlayerID and
                // the WONDERKID achievement id as ExtraValue.
                Arch.PlayerID = (uint)this.MemoryAddress;
                Arch.ExtraValue = (byte)Constants.ArchivementsIds.WONDERKID;
                Arch = null;
            }
        }

        #endregion

        #endregion

        #region User Only

        [ShowInGUI(false)]
        [ReadOnly(true)]
        public virtual uint AgentAddress
        {
            get { return Memory.ReadUInt32(this.MemoryAddress + Constants.PlayerOffsets.AGENT_ADDRESS); }
        }

        public Agent Agent
        {
            get
            {
                // The value 0x2E stands for no agent in both directions: it reads back as null,
                // and assigning null writes 0x2E.
                uint address = AgentAddress;

                if ((int)address == 0x2E)
                    return null;
                else
                    return new Agent(address);
            }
            set
            {
                uint address = value != null ? (uint)value.MemoryAddress : 0x2E;

                Memory.WriteUInt32(address, this.MemoryAddress + Constants.PlayerOffsets.AGENT_ADDRESS);
            }
        }
        #endregion             

        #region Training
        public TrainingNewPosition NewPositionsTraining
        {
            get
            {
                TrainingNewPosition trainingNewPosition;

                trainingNewPosition = null;

                return trainingNewPosition;
            }
        }

        #endregion

        #region Relations

        internal bool HasRelationWithClub(Club club)
        {
            // True when any of the club's teams matches a FormedAtClubRelation; here the
            // relation's PlayerID holds the team address. Returns false when the club has no teams
            // or the archive is empty.
            Team[] teams = club.Teams;
            var relations = this.PersonalityArchive;

            if (teams == null || teams.Length == 0 || relations == null || relations.Count == 0)
                return false;

            foreach (Team team in teams)
            {
                uint teamAddress = (uint)team.MemoryAddress;

                if (relations.Exists(r => r is FormedAtClubRelation && r.PlayerID == teamAddress))
                    return true;
            }

            return false;
        }

        internal bool HasRelationWithNation(Nation nation)
        {
            var relations = this.PersonalityArchive;

            if (relations == null || relations.Count == 0)
                return false;

            uint nationAddress = (uint)nation.MemoryAddress;

            // Matches FormedAtCountryRelation entries whose PlayerID holds the nation's address.
            if (relations.Exists(r => r is FormedAtCountryRelation && r.PlayerID == nationAddress))
                return true;
            else
                return false;
        }

        #endregion

        #region Declared for national team

        [ShowInGUI(false)]
        [ReadOnly(true)]
        public virtual bool DeclaredForNation
        {
            // Only a byte of exactly 1 counts as declared, unlike IsInjured and IsBanned, which
            // accept any nonzero byte.
            get { return Memory.ReadByte(this.MemoryAddress + Constants.PlayerOffsets.DECLARED_NATIONAL_TEAM) == 1 ? true : false; }
            set
            {
                if (value == true)
                    Memory.WriteByte(1, this.MemoryAddress + Constants.PlayerOffsets.DECLARED_NATIONAL_TEAM);
                else
                    Memory.WriteByte(0, this.MemoryAddress + Constants.PlayerOffsets.DECLARED_NATIONAL_TEAM);
            }
        }

        [ShowInGUI(false)]
        [ReadOnly(true)]
        public bool HasInternationalRetirement
        {
            get 
            {
                // True when any relation has the RetiredFromInternationalFootball subtype.
                var pers = this.PersonalityArchive;
                if(pers == null)
                    return false;

                Relation rel = pers.Find(r => r.SubType == RelationSubType.RetiredFromInternationalFootball);

                return rel != null ? true : false;
            }
            set 
            {
                // With no archive nothing happens. When such a relation exists, true clones it,
                // and false makes no change.
                var pers = this.PersonalityArchive;
                if (pers == null)
                    return;

                Relation rel = pers.FirstOrDefault(r => r.SubType == RelationSubType.RetiredFromInternationalFootball);

                if (rel != null)
                {
                    if (value == true)
                    {
                        //apenas repete as propriedades de um outro relatório
                        rel = rel.Clone(RelationSubType.RetiredFromInternationalFootball);
                        // The clone points at the club from the main contract when HasContract is
                        // true, otherwise at the first club in ObjectManager.Clubs.
                        rel.PlayerID = this.HasContract ? (uint)this.Contract.Club.MemoryAddress : (uint)ObjectManager.Clubs.FirstOrDefault().MemoryAddress;
                        rel.ExtraValue = (byte)EnumRelationOwnerType.Player;
                    }
                }
                else
                {
                    if (value == false)
                        return;

                    // With no existing retirement relation, the template is a BestePlayer
                    // relation, or failing that the first Player-owned relation. It is cloned with
                    // the retirement subtype and no further fields set; with no template, nothing
                    // changes.
                    var besteRel = pers.FirstOrDefault(r => r.SubType == RelationSubType.BestePlayer);

                    if (besteRel == null)
                        besteRel = pers.FirstOrDefault(r => r.OwnerType == EnumRelationOwnerType.Player);

                    if (besteRel == null)
                        return;

                    besteRel = besteRel.Clone(RelationSubType.RetiredFromInternationalFootball);
                }
            }
        }

        [ShowInGUI(false)]
        public int InternationalRetirementDateAddress
        {
            get
            {
                // Raw 32-bit value at an offset taken from SquadNumberOffsets, added to the
                // player's raw address.
                return Memory.ReadInt32(this.MemoryAddress + (uint)Constants.SquadNumberOffsets.INTERNATIONAL_ARCHIVAL_ADDRESS);
            }
            set
            {
                Memory.WriteInt32(value, this.MemoryAddress + (uint)Constants.SquadNumberOffsets.INTERNATIONAL_ARCHIVAL_ADDRESS);
            }
        }
        #endregion

        public override string ToString()
        {
            // Same text as Information, so displaying or sorting players by ToString matches
            // CompareTo.
            return Information;
        }
    }
}
