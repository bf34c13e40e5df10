using System;

namespace FMRTE_Framework.GameObjects
{
    using System;

    /// <summary>
    /// Editable view of a club's finances block. Except for Balance, each property reads or writes
    /// game memory on every access.
    /// </summary>
    internal sealed class Finances : BaseObject
    {
        private Cache cache = Cache.NullCache;

        public Finances(uint uid)
            : base(uid)
        {
            // Replaces the NullCache placeholder so that Balance has a cache bound to this object.
            this.cache = new Cache(this);
        }

        public uint GetVTable()
        {
            // The first word points into the main module. Subtracting the module base makes it
            // comparable with a fixed table value wherever the module loaded. Example: 0x01A3C000
            // minus a base of 0x00400000 gives 0x0163C000.
            uint vtable = ProcessMemory.ReadUInt(MemoryAddress.Resolve(this.uid)) - (uint)ProcessMemory.MainModule.BaseAddress;
            return vtable;
        }

        public Club Club
        {
            get
            {
                // The word stored at the Club offset is passed to Club.Load.
                return Club.Load(ProcessMemory.ReadUInt(MemoryAddress.Resolve(this.uid + FinancesOffsets.Club)));
            }
        }

        /// <summary>
        /// Checks that uid holds a Finances object by comparing its vtable with the one listed for
        /// the running game version.
        /// </summary>
        internal override bool Validate()
        {
            uint vtable = this.GetVTable();
            uint expected = GameVTables.Get(GameVersion.Get(Engine.GetInstance())).Finances;
            // An expected value of 0 means the version has no entry, so any vtable passes.
            return vtable == expected || expected == 0;
        }

        /// <summary>
        /// Served by the cache rather than by a direct memory access like the other fields.
        /// </summary>
        public int Balance
        {
            get
            {
                return this.cache.Balance;
            }
            set
            {
                this.cache.Balance = value;
            }
        }


        [InternationalizedName("TransferBudgetRemain")]
        public int RemainingTransferBudget
        {
            get
            {
                return ConvertType.ToInt(ProcessMemory.ReadInt(MemoryAddress.Resolve(this.uid + FinancesOffsets.RemainingTransferBudget)), false);
            }
            set
            {
                ProcessMemory.WriteInt(ConvertType.ToValue(value, false), MemoryAddress.Resolve(this.uid + FinancesOffsets.RemainingTransferBudget));
            }
        }

        [InternationalizedName("TransferBudgetSeason")]
        public int SeasonTransferBudget
        {
            get
            {
                return ConvertType.ToInt(ProcessMemory.ReadInt(MemoryAddress.Resolve(this.uid + FinancesOffsets.SeasonTransferBudget)), false);
            }
            set
            {
                ProcessMemory.WriteInt(ConvertType.ToValue(value, false), MemoryAddress.Resolve(this.uid + FinancesOffsets.SeasonTransferBudget));
            }
        }

        /// <summary>
        /// Signed byte, so the value ranges from -128 to 127.
        /// </summary>
        [InternationalizedName("PercentageAvaiable")]
        public sbyte TransferRevenueMadeAvailable
        {
            get
            {
                return ProcessMemory.ReadSByte(MemoryAddress.Resolve(this.uid + FinancesOffsets.PercentageAvailable));
            }
            set
            {
                ProcessMemory.WriteSByte(value, MemoryAddress.Resolve(this.uid + FinancesOffsets.PercentageAvailable));
            }
        }

        public int WageBudget
        {
            get
            {
                return ConvertType.ToInt(ProcessMemory.ReadInt(SubAddress.Resolve(this.uid + FinancesOffsets.WageBudget)), false);
            }
            set
            {
                ProcessMemory.WriteInt(ConvertType.ToValue(value, false), SubAddress.Resolve(this.uid + FinancesOffsets.WageBudget));
            }
        }

        /// <summary>
        /// Read-only, with no setter exposed.
        /// </summary>
        public int WageBudgetUsed
        {
            get
            {
                return ConvertType.ToInt(ProcessMemory.ReadInt(SubAddress.Resolve(this.uid + FinancesOffsets.WageBudgetUsed)), false);
            }
        }

        public int MaxWage
        {
            get
            {
                return ConvertType.ToInt(ProcessMemory.ReadInt(SubAddress.Resolve(this.uid + FinancesOffsets.MaxWage)), false);
            }
            set
            {
                ProcessMemory.WriteInt(ConvertType.ToValue(value, false), SubAddress.Resolve(this.uid + FinancesOffsets.MaxWage));
            }
        }

        public byte SugarDaddy
        {
            get
            {
                var r = ProcessMemory.ReadByte(MemoryAddress.Resolve(this.uid + FinancesOffsets.SugarDaddy));
                return r;
            }
            set
            {
                ProcessMemory.WriteByte(value, MemoryAddress.Resolve(this.uid + FinancesOffsets.SugarDaddy));
            }
        }

        [InternationalizedName("TransfersEmbargo/StartDate")]
        public DateTime EmbargoStartDate
        {
            get
            {
                return ProcessMemory.ReadDateTime(MemoryAddress.Resolve(this.uid + FinancesOffsets.EmbargoStartDate), false);
            }
            set
            {
                ProcessMemory.WriteDateTime(value, MemoryAddress.Resolve(this.uid + FinancesOffsets.EmbargoStartDate));
            }
        }

        [InternationalizedName("TransfersEmbargo/EndDate")]
        public DateTime EmbargoEndDate
        {
            get
            {
                return ProcessMemory.ReadDateTime(MemoryAddress.Resolve(this.uid + FinancesOffsets.EmbargoEndDate), false);
            }
            set
            {
                ProcessMemory.WriteDateTime(value, MemoryAddress.Resolve(this.uid + FinancesOffsets.EmbargoEndDate));
            }
        }

        /// <summary>
        /// Unlike the start and end dates, this date resolves through SubAddress.
        /// </summary>
        [InternationalizedName("TransfersEmbargo.AppealDate")]
        public DateTime EmbargoAppealDate
        {
            get
            {
                return ProcessMemory.ReadDateTime(SubAddress.Resolve(this.uid + FinancesOffsets.EmbargoAppealDate), false);
            }
            set
            {
                ProcessMemory.WriteDateTime(value, SubAddress.Resolve(this.uid + FinancesOffsets.EmbargoAppealDate));
            }
        }

        public float AverageMatchTicketPrice
        {
            get
            {
                return ProcessMemory.ReadFloat(SubAddress.Resolve(this.uid + FinancesOffsets.AverageMatchTicketPrice));
            }
            set
            {
                ProcessMemory.WriteFloat(value, SubAddress.Resolve(this.uid + FinancesOffsets.AverageMatchTicketPrice));
            }
        }

        public float AverageSeasonTicketPrice
        {
            get
            {
                return ProcessMemory.ReadFloat(SubAddress.Resolve(this.uid + FinancesOffsets.AverageSeasonTicketPrice));
            }
            set
            {
                ProcessMemory.WriteFloat(value, SubAddress.Resolve(this.uid + FinancesOffsets.AverageSeasonTicketPrice));
            }
        }

        /// <summary>
        /// Read and written as the raw int, without the ConvertType step that the other money
        /// fields use.
        /// </summary>
        public int StadiumRentalPerYear
        {
            get
            {
                return ProcessMemory.ReadInt(SubAddress.Resolve(this.uid + FinancesOffsets.StadiumRentalPerYear));
            }
            set
            {
                ProcessMemory.WriteInt(value, SubAddress.Resolve(this.uid + FinancesOffsets.StadiumRentalPerYear));
            }
        }

        /// <summary>
        /// An offset of 0 marks the field as absent for this game version, so reads return 0 and
        /// writes are dropped. The next two properties follow the same rule.
        /// </summary>
        public byte CorporateFacilities
        {
            get
            {
                if (FinancesOffsets.CorporateFacilities > 0)
                    return ProcessMemory.ReadByte(SubAddress.Resolve(this.uid + FinancesOffsets.CorporateFacilities));
                return 0;
            }
            set
            {
                if (FinancesOffsets.CorporateFacilities > 0)
                    ProcessMemory.WriteByte(value, SubAddress.Resolve(this.uid + FinancesOffsets.CorporateFacilities));
            }
        }

        public byte JuniorCoaching
        {
            get
            {
                if (FinancesOffsets.JuniorCoaching > 0)
                    return ProcessMemory.ReadByte(SubAddress.Resolve(this.uid + FinancesOffsets.JuniorCoaching));
                return 0;
            }
            set
            {
                if (FinancesOffsets.JuniorCoaching > 0)
                    ProcessMemory.WriteByte(value, SubAddress.Resolve(this.uid + FinancesOffsets.JuniorCoaching));
            }
        }

        public byte YouthRecruitment
        {
            get
            {
                if (FinancesOffsets.YouthRecruitment > 0)
                    return ProcessMemory.ReadByte(SubAddress.Resolve(this.uid + FinancesOffsets.YouthRecruitment));
                return 0;
            }
            set
            {
                if (FinancesOffsets.YouthRecruitment > 0)
                    ProcessMemory.WriteByte(value, SubAddress.Resolve(this.uid + FinancesOffsets.YouthRecruitment));
            }
        }
    }
}
