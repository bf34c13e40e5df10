/*
 * Exposes one club finances record in the game process's memory, with every property resolving the
 * record's uid plus a FinancialOffsets field through SubAddress and reading or writing there on
 * each access. Most money fields pass through CurrencyConverter, game currency on write and the
 * user's chosen currency on read, while dates, floats, sbytes and bytes are stored raw. Validate
 * compares the record's module-relative vtable with the value expected for the running game
 * version. Balance alone is routed through the nested Cache, which keeps a back-reference to this
 * record and still reads live memory each time.
 */
using System;

namespace FMRTE_Framework.GameObjects
{
    using System;
    using FMRTE_Framework.Converters;
    using FMRTE_Framework.Offsets;

    internal sealed class Finances : BaseObject
    {
        /// <summary>
        /// The initializer runs before the constructor body, so this holds NullCache only until the
        /// constructor replaces it with a Cache bound to this record.
        /// </summary>
        private Cache cache = Cache.NullCache;

        public Finances(uint uid)
            : base(uid)
        {
            // Nothing is read here; the Cache reads this record's uid through its back-reference
            // on each Balance access.
            this.cache = new Cache(this);
        }

        /// <summary>
        /// Reads the first word of the record, its vtable pointer, and subtracts the main module's
        /// base address so the result can be compared across runs with different load bases. For
        /// example, a pointer of 0x01A34560 with a base of 0x01000000 gives 0x00A34560; a pointer
        /// below the base wraps around as unchecked uint arithmetic.
        /// </summary>
        public uint GetVTable()
        {
            uint vtable = ProcessMemory.ReadUInt(SubAddress.Resolve(this.uid)) - (uint)ProcessMemory.MainModule.BaseAddress;
            return vtable;
        }

        public Club Club
        {
            get
            {
                // The word stored at the Club offset is the club's address.
                return new Club(ProcessMemory.ReadUInt(SubAddress.Resolve(this.uid + FinancialOffsets.Club)));
            }
        }

        internal override bool Validate()
        {
            uint vtable = this.GetVTable();
            uint expected = (uint)Global.version.MemoryAddresses.RightFinancesValue;
            // An expected value of zero turns the check off, so every record is then accepted
            // whatever its vtable.
            return vtable == expected || expected == 0;
        }

        public int Balance
        {
            get
            {
                // Forwards to the cache, which reads and writes live memory with currency
                // conversion.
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
                // Stored in game currency; converted to the user's currency on read and back on
                // write, both with the flag false.
                return CurrencyConverter.ConvertToUsedCurrency(ProcessMemory.ReadInt(SubAddress.Resolve(this.uid + FinancialOffsets.RemainingTransferBudget)), false);
            }
            set
            {
                ProcessMemory.WriteInt(CurrencyConverter.ConvertToGameCurrency(value, false), SubAddress.Resolve(this.uid + FinancialOffsets.RemainingTransferBudget));
            }
        }

        [InternationalizedName("TransferBudgetSeason")]
        public int SeasonTransferBudget
        {
            get
            {
                return CurrencyConverter.ConvertToUsedCurrency(ProcessMemory.ReadInt(SubAddress.Resolve(this.uid + FinancialOffsets.SeasonTransferBudget)), false);
            }
            set
            {
                ProcessMemory.WriteInt(CurrencyConverter.ConvertToGameCurrency(value, false), SubAddress.Resolve(this.uid + FinancialOffsets.SeasonTransferBudget));
            }
        }

        [InternationalizedName("PercentageAvaiable")]
        public sbyte TransferRevenueMadeAvailable
        {
            // Stored as a signed byte and passed through raw, with no percentage or currency
            // conversion.
            get
            {
                return ProcessMemory.ReadSByte(SubAddress.Resolve(this.uid + FinancialOffsets.TransferRevenueMadeAvailable));
            }
            set
            {
                ProcessMemory.WriteSByte(value, SubAddress.Resolve(this.uid + FinancialOffsets.TransferRevenueMadeAvailable));
            }
        }

        public int WageBudget
        {
            get
            {
                return CurrencyConverter.ConvertToUsedCurrency(ProcessMemory.ReadInt(SubAddress.Resolve(this.uid + FinancialOffsets.WageBudget)), false);
            }
            set
            {
                ProcessMemory.WriteInt(CurrencyConverter.ConvertToGameCurrency(value, false), SubAddress.Resolve(this.uid + FinancialOffsets.WageBudget));
            }
        }

        public int WageBudgetUsed
        {
            // Read-only here; there is no setter, so this value can only be changed in the game
            // itself.
            get
            {
                return CurrencyConverter.ConvertToUsedCurrency(ProcessMemory.ReadInt(SubAddress.Resolve(this.uid + FinancialOffsets.WageBudgetUsed)), false);
            }
        }

        public int MaxWage
        {
            get
            {
                // MaxWage reads and writes the field that FinancialOffsets names Wage.
                return CurrencyConverter.ConvertToUsedCurrency(ProcessMemory.ReadInt(SubAddress.Resolve(this.uid + FinancialOffsets.Wage)), false);
            }
            set
            {
                ProcessMemory.WriteInt(CurrencyConverter.ConvertToGameCurrency(value, false), SubAddress.Resolve(this.uid + FinancialOffsets.Wage));
            }
        }

        public byte SugarDaddy
        {
            get
            {
                var r = ProcessMemory.ReadByte(SubAddress.Resolve(this.uid + FinancialOffsets.SugarDaddy));
                return r;
            }
            set
            {
                ProcessMemory.WriteByte(value, SubAddress.Resolve(this.uid + FinancialOffsets.SugarDaddy));
            }
        }

        [InternationalizedName("TransfersEmbargo/StartDate")]
        public DateTime EmbargoStartDate
        {
            get
            {
                // ReadDateTime takes a false flag that WriteDateTime has no counterpart for, so
                // read and write are not symmetric in their arguments.
                return ProcessMemory.ReadDateTime(SubAddress.Resolve(this.uid + FinancialOffsets.EmbargoStartDate), false);
            }
            set
            {
                ProcessMemory.WriteDateTime(value, SubAddress.Resolve(this.uid + FinancialOffsets.EmbargoStartDate));
            }
        }

        [InternationalizedName("TransfersEmbargo/EndDate")]
        public DateTime EmbargoEndDate
        {
            get
            {
                return ProcessMemory.ReadDateTime(SubAddress.Resolve(this.uid + FinancialOffsets.EmbargoEndDate), false);
            }
            set
            {
                ProcessMemory.WriteDateTime(value, SubAddress.Resolve(this.uid + FinancialOffsets.EmbargoEndDate));
            }
        }

        [InternationalizedName("TransfersEmbargo.AppealDate")]
        public DateTime EmbargoAppealDate
        {
            get
            {
                return ProcessMemory.ReadDateTime(SubAddress.Resolve(this.uid + FinancialOffsets.EmbargoAppealDate), false);
            }
            set
            {
                ProcessMemory.WriteDateTime(value, SubAddress.Resolve(this.uid + FinancialOffsets.EmbargoAppealDate));
            }
        }

        public float AverageMatchTicketPrice
        {
            get
            {
                return ProcessMemory.ReadFloat(SubAddress.Resolve(this.uid + FinancialOffsets.AvgMatchTicketPrice));
            }
            set
            {
                ProcessMemory.WriteFloat(value, SubAddress.Resolve(this.uid + FinancialOffsets.AvgMatchTicketPrice));
            }
        }

        public float AverageSeasonTicketPrice
        {
            get
            {
                return ProcessMemory.ReadFloat(SubAddress.Resolve(this.uid + FinancialOffsets.AvgSeasonTicketPrice));
            }
            set
            {
                ProcessMemory.WriteFloat(value, SubAddress.Resolve(this.uid + FinancialOffsets.AvgSeasonTicketPrice));
            }
        }

        public int StadiumRentalPerYear
        {
            get
            {
                // Unlike the other money fields, the stadium rental is passed through raw, with no
                // currency conversion.
                return ProcessMemory.ReadInt(SubAddress.Resolve(this.uid + FinancialOffsets.StadiumRentalPerYear));
            }
            set
            {
                ProcessMemory.WriteInt(value, SubAddress.Resolve(this.uid + FinancialOffsets.StadiumRentalPerYear));
            }
        }

        public byte CorporateFacilities
        {
            get
            {
                // An offset of zero marks a field absent in the current game version, so the
                // getter returns 0 and the setter does nothing instead of touching the record's
                // base address.
                if (FinancialOffsets.CorporateFacilities > 0)
                    return ProcessMemory.ReadByte(SubAddress.Resolve(this.uid + FinancialOffsets.CorporateFacilities));
                return 0;
            }
            set
            {
                if (FinancialOffsets.CorporateFacilities > 0)
                    ProcessMemory.WriteByte(value, SubAddress.Resolve(this.uid + FinancialOffsets.CorporateFacilities));
            }
        }

        public byte JuniorCoaching
        {
            get
            {
                // Same absent-field guard as CorporateFacilities: zero offset reads as 0 and
                // writes are dropped.
                if (FinancialOffsets.JuniorCoaching > 0)
                    return ProcessMemory.ReadByte(SubAddress.Resolve(this.uid + FinancialOffsets.JuniorCoaching));
                return 0;
            }
            set
            {
                if (FinancialOffsets.JuniorCoaching > 0)
                    ProcessMemory.WriteByte(value, SubAddress.Resolve(this.uid + FinancialOffsets.JuniorCoaching));
            }
        }

        public byte YouthRecruitment
        {
            get
            {
                // Same absent-field guard: with a zero offset, reads return 0 and writes are
                // ignored.
                if (FinancialOffsets.YouthRecruitment > 0)
                    return ProcessMemory.ReadByte(SubAddress.Resolve(this.uid + FinancialOffsets.YouthRecruitment));
                return 0;
            }
            set
            {
                if (FinancialOffsets.YouthRecruitment > 0)
                    ProcessMemory.WriteByte(value, SubAddress.Resolve(this.uid + FinancialOffsets.YouthRecruitment));
            }
        }
    
        /// <summary>
        /// The balance of one finances record; NullCache belongs to none.
        /// </summary>
        private sealed class Cache
        {
            /// <summary>
            /// Has no Finances behind it, so reading or writing Balance on this instance
            /// dereferences null and throws NullReferenceException.
            /// </summary>
            public static readonly Cache NullCache = new Cache(null);

            private readonly Finances finances;

            public Cache(Finances finances)
            {
                this.finances = finances;
            }

            public int Balance
            {
                // Reads through the back-reference's uid on every call, so the value always
                // reflects current memory rather than a stored copy.
                get { return CurrencyConverter.ConvertToUsedCurrency(ProcessMemory.ReadInt(SubAddress.Resolve(this.finances.uid + FinancialOffsets.Balance)), false); }
                set { ProcessMemory.WriteInt(CurrencyConverter.ConvertToGameCurrency(value, false), SubAddress.Resolve(this.finances.uid + FinancialOffsets.Balance)); }
            }
        }
    }
}
