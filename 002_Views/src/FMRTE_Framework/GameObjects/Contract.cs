using System;
using System.Collections.Generic;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// A person's contract with a club, read from the contract record in the game's memory.
    /// </summary>
    [Serializable]
    internal class Contract : BaseObject
    {
        /// <summary>
        /// Stands for "no contract": the record at address 0.
        /// </summary>
        public static readonly Contract Null = new Contract(0);

        public Contract(uint address)
            : base(address)
        {
        }

        public static Contract Instance(uint address)
        {
            return new Contract(address);
        }

        public static Contract Get(uint address)
        {
            return Instance(address);
        }

        /// <summary>
        /// Staff contract swaps store a contract by its record address.
        /// </summary>
        internal new uint _id
        {
            get { return wMemberOffset; }
        }

        public Club Club
        {
            get
            {
                int address = ProcessManager.ReadInt32(MemoryAddress + ContractOffsets.Club);
                return address == 0 ? null : new Club((uint)address);
            }
        }

        /// <summary>
        /// Address of the contract's club record.
        /// </summary>
        public int ClubPointer
        {
            get { return ProcessManager.ReadInt32(MemoryAddress + ContractOffsets.Club); }
            set { ProcessManager.WriteInt32(value, MemoryAddress + ContractOffsets.Club); }
        }

        public Team Team
        {
            get
            {
                int address = ProcessManager.ReadInt32(MemoryAddress + ContractOffsets.Team);
                return address == 0 ? null : new Team((uint)address);
            }
        }

        public JobType Job
        {
            get { return (JobType)ProcessManager.ReadByte(MemoryAddress + ContractOffsets.JobType); }
            set { ProcessManager.WriteByte((byte)value, MemoryAddress + ContractOffsets.JobType); }
        }

        public JobType JobType
        {
            get { return Job; }
            set { Job = value; }
        }

        public string ContractJob
        {
            get { return Job.ToString(); }
        }

        public DateTime ContractStarted
        {
            get { return ProcessManager.ReadDateTime(MemoryAddress + ContractOffsets.ContractStarted); }
            set { ProcessManager.WriteDateTime(value, MemoryAddress + ContractOffsets.ContractStarted); }
        }

        public DateTime ContractExpiryDate
        {
            get { return ProcessManager.ReadDateTime(MemoryAddress + ContractOffsets.ContractExpiryDate); }
            set { ProcessManager.WriteDateTime(value, MemoryAddress + ContractOffsets.ContractExpiryDate); }
        }

        /// <summary>
        /// A contract whose expiry date lies before the game's current date has run out.
        /// </summary>
        public bool IsExpired
        {
            get { return ContractExpiryDate < Global.IngameDate; }
        }

        public int Wage
        {
            get { return ProcessManager.ReadInt32(MemoryAddress + ContractOffsets.Wage); }
            set { ProcessManager.WriteInt32(value, MemoryAddress + ContractOffsets.Wage); }
        }

        public int WagePerWeek
        {
            get { return Wage; }
            set { Wage = value; }
        }

        public int Wages
        {
            get { return Wage; }
            set { Wage = value; }
        }

        public int Value
        {
            get { return ValueConverter.FromGameValue(ProcessManager.ReadInt32(MemoryAddress + ContractOffsets.Value), true); }
            set { ProcessManager.WriteInt32(ValueConverter.ToGameValue(value, true), MemoryAddress + ContractOffsets.Value); }
        }

        /// <summary>
        /// The kinds of contract ContractType holds, numbered in order (no table gives their values).
        /// </summary>
        public enum ContractTypeEnum : byte
        {
            None,
            Seasonal,
            AmateurContract,
            LegendContract,
            YouthContract
        }

        public byte ContractType
        {
            get { return ProcessManager.ReadByte(MemoryAddress + ContractOffsets.ContractType); }
            set { ProcessManager.WriteByte(value, MemoryAddress + ContractOffsets.ContractType); }
        }

        public TeamStatus TeamStatus
        {
            get { return (TeamStatus)ProcessManager.ReadSByte(MemoryAddress + ContractOffsets.TeamStatus); }
            set { ProcessManager.WriteSByte((sbyte)value, MemoryAddress + ContractOffsets.TeamStatus); }
        }

        /// <summary>
        /// The address the game knows the contracted person by.
        /// </summary>
        public int PersonPointer
        {
            get { return ProcessManager.ReadInt32(MemoryAddress + ContractOffsets.PersonPointer); }
            set { ProcessManager.WriteInt32(value, MemoryAddress + ContractOffsets.PersonPointer); }
        }

        public byte Happiness
        {
            get { return ProcessManager.ReadByte(MemoryAddress + ContractOffsets.Happiness); }
            set { ProcessManager.WriteByte(value, MemoryAddress + ContractOffsets.Happiness); }
        }

        public byte NumberOfUnhappinessMotives
        {
            get { return ProcessManager.ReadByte(MemoryAddress + ContractOffsets.NumberOfUnhappinessMotives); }
            set { ProcessManager.WriteByte(value, MemoryAddress + ContractOffsets.NumberOfUnhappinessMotives); }
        }

        /// <summary>
        /// The transfer status and the loan status share one byte: each keeps its own bits of it
        /// (the TransfStatus values), and writing one group leaves the other bits as they were.
        /// </summary>
        public TransferStatus TransferStatus
        {
            get
            {
                byte status = ProcessManager.ReadByte(MemoryAddress + ContractOffsets.TransferStatus);
                return new TransferStatus
                {
                    Transfer = (TransfStatus)(status & TransferStatus.TransferBits),
                    Loan = (TransfStatus)(status & TransferStatus.LoanBits)
                };
            }
            set
            {
                byte status = ProcessManager.ReadByte(MemoryAddress + ContractOffsets.TransferStatus);
                int kept = status & ~(TransferStatus.TransferBits | TransferStatus.LoanBits);
                ProcessManager.WriteByte((byte)(kept | (int)value.Transfer | (int)value.Loan), MemoryAddress + ContractOffsets.TransferStatus);
            }
        }

        #region Clauses and bonuses

        /// <summary>
        /// A game list (first, past-the-last and room pointers) of clause or bonus records.
        /// </summary>
        private int ListCount(int listOffset, int recordSize)
        {
            return FMRTE_Framework.Memory.ReadArrayCount(MemoryAddress + listOffset, recordSize);
        }

        private List<T> ListRecords<T>(int listOffset, int recordSize, Func<uint, T> create)
        {
            List<T> records = new List<T>();
            uint first = (uint)ProcessManager.ReadInt32(MemoryAddress + listOffset);
            int count = recordSize > 0 ? ListCount(listOffset, recordSize) : 0;
            for (int i = 0; i < count; i++)
                records.Add(create((uint)(first + i * recordSize)));
            return records;
        }

        public int NumberOfClausules
        {
            get { return ContractOffsets.ClausuleSize > 0 ? ListCount(ContractOffsets.Clausules, ContractOffsets.ClausuleSize) : 0; }
        }

        /// <summary>
        /// How many clauses the list has room for.
        /// </summary>
        public int MaxClausules
        {
            get { return ContractOffsets.ClausuleSize > 0 ? FMRTE_Framework.Memory.ReadArrayCapacity(MemoryAddress + ContractOffsets.Clausules, ContractOffsets.ClausuleSize) : 0; }
        }

        public List<Clausule> Clausules
        {
            get { return ListRecords(ContractOffsets.Clausules, ContractOffsets.ClausuleSize, a => new Clausule(a)); }
        }

        public int LimitedRelease { get { return ClausuleValue(ClausuleType.MinimumFeeRelease); } }
        public int NonPromotionRelease { get { return ClausuleValue(ClausuleType.NonPromotionRelease); } }
        public int RelegationRelease { get { return ClausuleValue(ClausuleType.RelegationRelease); } }
        public int WageRise { get { return ClausuleValue(ClausuleType.PromotionWageRisePercentage); } }
        public int WageDrop { get { return ClausuleValue(ClausuleType.RelegationWageDropPercentage); } }

        /// <summary>
        /// The value of the contract's first clause of that kind; 0 when it has none.
        /// </summary>
        private int ClausuleValue(ClausuleType type)
        {
            Clausule clausule = Clausules.Find(c => c.Type == type);
            return clausule == null ? 0 : clausule.Value;
        }

        /// <summary>
        /// Takes the next clause of the list's room; null when the list is full.
        /// </summary>
        public Clausule AddNewClausule()
        {
            int count = NumberOfClausules;
            if (count >= MaxClausules)
                return null;
            FMRTE_Framework.Memory.WriteArrayCount(MemoryAddress + ContractOffsets.Clausules, count + 1, ContractOffsets.ClausuleSize);
            return Clausules[count];
        }

        public int NumberOfBonus
        {
            get { return ContractOffsets.BonusSize > 0 ? ListCount(ContractOffsets.Bonus, ContractOffsets.BonusSize) : 0; }
        }

        public List<Bonus> Bonus
        {
            get { return ListRecords(ContractOffsets.Bonus, ContractOffsets.BonusSize, a => new Bonus(a)); }
        }

        /// <summary>
        /// The player's reasons to be unhappy with this contract.
        /// </summary>
        public List<PlayerUnhappiness> Unhappiness
        {
            get { return ListRecords(ContractOffsets.Unhappiness, ContractOffsets.UnhappinessSize, a => new PlayerUnhappiness(a)); }
        }

        #endregion

        public sbyte SquadNumber
        {
            get { return ProcessManager.ReadSByte(MemoryAddress + ContractOffsets.SquadNumber); }
            set { ProcessManager.WriteSByte(value, MemoryAddress + ContractOffsets.SquadNumber); }
        }

        public int CurrentInformation
        {
            get { return ProcessManager.ReadInt32(MemoryAddress + ContractOffsets.CurrentInformation); }
        }
    }
}
