using System;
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
