/*
 * Exposes one nation record from the game's process memory as a typed object, layered on
 * AbstractClub. Scalar properties add a CountryOffsets field offset to the base `offset` and go
 * through the private Byte/SByte/Int16/Int helpers at the bottom, which forward to ProcessManager.
 * Linked records (capital, continent, primary nation) are followed through Pointer.GetAddress and
 * wrapped in their own game-object types. List properties read an element count and an array
 * address, then build one wrapper per element at address plus index times element length. IsActive
 * combines several of these reads into a check that the record looks like a real nation.
 */
using System;
using System.Collections.Generic;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// One nation record in the running game's memory. Every property reads or writes the live
    /// process at the base offset plus a field offset from CountryOffsets, so each getter reads afresh

    /// and each setter takes effect at once.
    /// </summary>
    internal sealed class Nation : AbstractClub
    {
        /// <summary>
        /// Reinterprets the signed address as unsigned; in C#'s default unchecked context a
        /// negative value such as -1 becomes 4294967295 rather than throwing.
        /// </summary>
        public Nation(int address) : this((uint)address) { }

        public Nation(uint address) : base(address) { }

        /// <summary>
        /// Treats the record as a real nation only when every check passes, in order: the base
        /// check, a non-empty Name, a Continent that exists and is itself active, and all three
        /// coordinates inside [-1000, 419999].
        /// </summary>
        internal override bool IsActive()
                    {
            // The && chain short-circuits, so Name is read only after the base check passes, and
            // Continent and the coordinates are read only for a named record.
            if (base.IsActive() &&
                !string.IsNullOrEmpty(Name))
            {
                var continent = Continent;
                // A null Continent covers the case where building it threw (see the Continent
                // getter), so a bad continent link makes the nation inactive instead of raising an
                // exception.
                if (continent != null && continent.IsActive())
                {
                    var x = X;
                    var y = Y;
                    var z = Z;
                    const int max = 419999;
                    // Each coordinate is tested separately against the same bounds; for example X
                    // = 500, Y = -2000, Z = 0 fails on Y alone and the method returns false.
                    if(x >= -1000 && x <= max 
                        && y >= -1000 && y <= max
                        && z >= -1000 && z <= max)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Orders nations by Name with string.CompareTo, which compares by the current culture
        /// rather than by raw character codes.
        /// </summary>
        public int CompareTo(Nation n)
        {
            return Name.CompareTo(n.Name);
        }

        /// <summary>
        /// The nation this one counts under. A layout without the link (offset 0) makes every
        /// nation its own primary nation.
        /// </summary>
        public Nation PrimaryNation
        {
            // A new Nation wrapper is built on every read, so two reads give different objects for
            // the same address.
            get { return CountryOffsets.PrimaryNation == 0 ? this : new Nation(Pointer.GetAddress(offset + CountryOffsets.PrimaryNation)); }
        }

        /// <summary>
        /// Holds the raw address stored in the capital field; 0 there means no capital is linked.
        /// </summary>
        private uint CapitalAddress
        {
            get { return Pointer.GetAddress(offset + CountryOffsets.Capital); }
            set { Pointer.SetAddress(value, offset + CountryOffsets.Capital); }
        }

        public City Capital
        {
            get
            {
                // CapitalAddress is read once for this test and again for the constructor, so
                // these are two separate reads of live memory.
                if (CapitalAddress == 0)
                {
                    return null;
                }
                else
                {
                    return new City(CapitalAddress);
                }
            }
        }

        private uint ContinentAddress
        {
            get { return Pointer.GetAddress(offset + CountryOffsets.Continent); }
        }

        public Continent Continent
        {
            get
            {
                // Any exception thrown while building the Continent from the stored address is
                // swallowed and reported as null, which IsActive depends on.
                try
                {
                    return new Continent(ContinentAddress);
                }
                catch
                {
                    return null;
                }
            }
        }

        public CountryDevelopment Development
        {
            // Casts the stored byte straight to CountryDevelopment, so a byte with no matching
            // enum member comes through as an unnamed enum value.
            get { return (CountryDevelopment)Byte(offset + CountryOffsets.Development); }
            set { Byte(offset + CountryOffsets.Development, (byte)value); }
        }

        /// <summary>
        /// A layout without the field (offset 0) gives neither No nor Yes and ignores writes.
        /// </summary>
        public CountryEUMember EuroMember
        {
            // The test is > 0 rather than != 0, so only a positive offset counts as present.
            get { return CountryOffsets.EuroMember > 0 ? (CountryEUMember)Byte(offset + CountryOffsets.EuroMember) : default(CountryEUMember); }
            set { if (CountryOffsets.EuroMember > 0) Byte(offset + CountryOffsets.EuroMember, (byte)value); }
        }

        public byte Economy
        {
            get { return Byte(offset + CountryOffsets.Economy); }
            set { Byte(offset + CountryOffsets.Economy, value); }
        }

        public byte FIFAPosition
        {
            get { return Byte(offset + CountryOffsets.FIFAPosition); }
            set { Byte(offset + CountryOffsets.FIFAPosition, value); }
        }

        public int FIFAScore
        {
            // FIFAScore maps to the field named FIFAPoints in CountryOffsets, stored as a 32-bit
            // integer.
            get { return Int(offset + CountryOffsets.FIFAPoints); }
            set { Int(offset + CountryOffsets.FIFAPoints, value); }
        }

        public CountryImportance Importance
        {
            get { return (CountryImportance)Byte(offset + CountryOffsets.Importance); }
            set { Byte(offset + CountryOffsets.Importance, (byte)value); }
        }

        public byte LeagueImportancy
        {
            get { return Byte(offset + CountryOffsets.LeagueImportancy); }
            set { Byte(offset + CountryOffsets.LeagueImportancy, value); }
        }

        /// <summary>
        /// Serves the non-generic comparison path with the same Name ordering as the typed overload
        /// above.
        /// </summary>
        public override int CompareTo(object obj)
        {
            var other = obj as Nation;
            return Name.CompareTo(other.Name);
        }

        public sbyte YearsToGainNationality
        {
            get { return SByte(offset + CountryOffsets.YearsToGainNationality); }
            set { SByte(offset + CountryOffsets.YearsToGainNationality, value); }
        }

        public GainNationalityType GainNationalityType
        {
            // The type is stored as a signed byte, so enum values are cast through sbyte both when
            // reading and when writing.
            get { return (GainNationalityType)SByte(offset + CountryOffsets.GainNationalityType); }
            set { SByte(offset + CountryOffsets.GainNationalityType, (sbyte)value); }
        }

        /// <summary>
        /// The kit count sits inside the kit block: Kits.Offset locates the block and
        /// Kits.NumberOfKits is added as a further offset within it.
        /// </summary>
        private byte NumberOfKits
        {
            get { return Byte(offset + CountryOffsets.Kits.Offset + (uint)CountryOffsets.Kits.NumberOfKits); }
        }

        private uint KitBaseAddress
        {
            get { return Pointer.GetAddress(offset + CountryOffsets.Kits.Offset); }
        }

        /// <summary>
        /// Returns null rather than an empty array when the count is 100 or more; a count of 0
        /// gives an empty array.
        /// </summary>
        public Kit[] Kits
        {
            get
            {
                var numberOfKits = NumberOfKits;
                if (numberOfKits < 100)
                {
                    var kits = new Kit[numberOfKits];
                    var arrayAddress = KitBaseAddress;
                    for (var index = 0; index < numberOfKits; index++)
                    {
                        // Each kit is placed by stride; for example an array address of 5000 and a
                        // Kits.Length of 40 put kit 2 at 5000 + 2 × 40 = 5080.
                        var kitsOffset = (uint)(arrayAddress + index * CountryOffsets.Kits.Length);
                        kits[index] = new Kit(kitsOffset);
                    }

                    return kits;
                }

                return null;
            }
        }

        public byte NumberOfLanguages
        {
            // The count read by Pointer.GetCount is narrowed to a byte, so only its low eight bits
            // are kept.
            get { return (byte)Pointer.GetCount(offset + CountryOffsets.Languages.Offset); }
        }

        public uint LanguagesAddress
        {
            get { return Pointer.GetAddress(offset + CountryOffsets.Languages.Offset); }
        }

        /// <summary>
        /// Follows the same count, address and stride pattern as Kits, with a count of 100 or more
        /// giving null.
        /// </summary>
        public LanguageKnowledge[] Languages
        {
            get
            {
                var numberOfLocalities = NumberOfLanguages;
                if (numberOfLocalities < 100)
                {
                    var localities = new LanguageKnowledge[numberOfLocalities];
                    var arrayAddress = LanguagesAddress;
                    for (uint index = 0; index < numberOfLocalities; index++)
                    {
                        var localityOffset = (uint)(arrayAddress + index * CountryOffsets.Languages.Length);
                        localities[index] = new LanguageKnowledge(localityOffset);
                    }

                    return localities;
                }

                return null;
            }
        }

        /// <summary>
        /// When the layout has no agreements field (offset 0) the count reads as 0 and writes are
        /// ignored.
        /// </summary>
        public int NumberOfAgreements
        {
            get
            {
                if (CountryOffsets.NationalityAgreements.Offset != 0)
                {
                    return Pointer.GetCount(offset + CountryOffsets.NationalityAgreements.Offset);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (CountryOffsets.NationalityAgreements.Offset != 0)
                {
                    // The new count is cast to byte before writing, so 300 would be stored as 44;
                    // the array itself is not resized here.
                    Pointer.SetCount(offset + CountryOffsets.NationalityAgreements.Offset, (byte)value);
                }
            }
        }

        /// <summary>
        /// A count of 0, including the no-field case, gives an empty list, while 100 or more gives
        /// null.
        /// </summary>
        public List<AgreementInfo> Agreements
        {
            get
            {
                var numberOfAgreements = NumberOfAgreements;
                if (numberOfAgreements < 100)
                {
                    var agreements = new List<AgreementInfo>();
                    var arrayAddress = Pointer.GetAddress(offset + CountryOffsets.NationalityAgreements.Offset);
                    for (var index = 0; index < numberOfAgreements; index++)
                    {
                        // Elements are laid out with CountryOffsets.AgreementInfo.Length, the size
                        // of one agreement entry, not with a length taken from the
                        // NationalityAgreements block.
                        var agreementOffset = (uint)(arrayAddress + index * CountryOffsets.AgreementInfo.Length);
                        var agreement = new AgreementInfo(agreementOffset);
                        agreements.Add(agreement);
                    }

                    return agreements;
                }

                return null;
            }
        }

        /// <summary>
        /// Same no-field behaviour as NumberOfAgreements: 0 when the offset is 0, and writes
        /// ignored; written values are also narrowed to a byte.
        /// </summary>
        public int NumberOfNationsTreatedAsUE
        {
            get
            {
                if (CountryOffsets.NationsTreatedAsUE.Offset != 0)
                {
                    return Pointer.GetCount(offset + CountryOffsets.NationsTreatedAsUE.Offset);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (CountryOffsets.NationsTreatedAsUE.Offset != 0)
                {
                    Pointer.SetCount(offset + CountryOffsets.NationsTreatedAsUE.Offset, (byte)value);
                }
            }
        }

        public List<TreatedAsUEInfo> NationsTreatedAsUE
        {
            get
            {
                var numberOfNations = NumberOfNationsTreatedAsUE;
                if (numberOfNations < 100)
                {
                    var nations = new List<TreatedAsUEInfo>();
                    var arrayAddress = Pointer.GetAddress(offset + CountryOffsets.NationsTreatedAsUE.Offset);
                    for (var index = 0; index < numberOfNations; index++)
                    {
                        // Unlike the agreement entries, each slot here holds an address: it is
                        // followed with Pointer.GetAddress, and the TreatedAsUEInfo wraps the
                        // record it points to.
                        var nationOffset = (uint)(arrayAddress + index * CountryOffsets.TreatedAsUEInfo.Length);
                        var nation = new TreatedAsUEInfo(Pointer.GetAddress(nationOffset));
                        nations.Add(nation);
                    }

                    return nations;
                }

                return null;
            }
        }

        /// <summary>
        /// Read-only count; 0 when the layout has no euro coefficient field.
        /// </summary>
        public int NumberOfEuroCoefficients
        {
            get
            {
                if (CountryOffsets.EuroCoefficients.Offset != 0)
                {
                    return Pointer.GetCount(offset + CountryOffsets.EuroCoefficients.Offset);
                }
                else
                {
                    return 0;
                }
            }
        }

        public List<EuroCoefficient> EuroCoefficients
        {
            get
            {
                var numberOfCoefficients = NumberOfEuroCoefficients;
                if (numberOfCoefficients < 100)
                {
                    var coefficients = new List<EuroCoefficient>();
                    var arrayAddress = Pointer.GetAddress(offset + CountryOffsets.EuroCoefficients.Offset);
                    for (var index = 0; index < numberOfCoefficients; index++)
                    {
                        // The stride comes from CountryOffsets.EuroCoefficient.Length, the size of
                        // a single coefficient, while the array itself is found through
                        // EuroCoefficients.Offset.
                        var coefficientOffset = (uint)(arrayAddress + index * CountryOffsets.EuroCoefficient.Length);
                        var coefficient = new EuroCoefficient(coefficientOffset);
                        coefficients.Add(coefficient);
                    }

                    return coefficients;
                }

                return null;
            }
        }

        public byte NumberOfNationTransferPreferences
        {
            get
            {
                // The count is narrowed to a byte here, the same as the other transfer-preference
                // and tax-rule counts below.
                return (byte)Pointer.GetCount(offset + CountryOffsets.NationTransferPreferences.Offset);
            }
        }

        /// <summary>
        /// Always returns a list, never null; when the count fails the bound the list is simply
        /// empty.
        /// </summary>
        public List<NationTransferPreference> NationTransferPreferences
        {
            get
            {
                var preferences = new List<NationTransferPreference>();
                var count = NumberOfNationTransferPreferences;
                if (count < 2048)
                {
                    var arrayAddress = Pointer.GetAddress(offset + CountryOffsets.NationTransferPreferences.Offset);
                    for (uint index = 0; index < count; index++)
                    {
                        // The stride is the Length of the NationTransferPreferences block itself,
                        // so element 3 with a length of 12 starts 36 bytes past the array address.
                        preferences.Add(new NationTransferPreference((uint)(arrayAddress + CountryOffsets.NationTransferPreferences.Length * index)));
                    }
                }

                return preferences;
            }
        }

        public byte NumberOfContinentTransferPreferences
        {
            get
            {
                return (byte)Pointer.GetCount(offset + CountryOffsets.ContinentTransferPreferences.Offset);
            }
        }

        /// <summary>
        /// Same pattern as NationTransferPreferences, using the continent block's offset and
        /// length, and never returning null.
        /// </summary>
        public List<ContinentTransferPreference> ContinentTransferPreferences
        {
            get
            {
                var preferences = new List<ContinentTransferPreference>();
                var count = NumberOfContinentTransferPreferences;
                if (count < 2048)
                {
                    var arrayAddress = Pointer.GetAddress(offset + CountryOffsets.ContinentTransferPreferences.Offset);
                    for (uint index = 0; index < count; index++)
                    {
                        preferences.Add(new ContinentTransferPreference((uint)(arrayAddress + CountryOffsets.ContinentTransferPreferences.Length * index)));
                    }
                }

                return preferences;
            }
        }

        public byte NumberOfRegionTransferPreferences
        {
            get
            {
                return (byte)Pointer.GetCount(offset + CountryOffsets.RegionTransferPreferences.Offset);
            }
        }

        /// <summary>
        /// Same pattern again, with the region block's offset and length; every read builds fresh
        /// wrappers.
        /// </summary>
        public List<RegionTransferPreference> RegionTransferPreferences
        {
            get
            {
                var preferences = new List<RegionTransferPreference>();
                var count = NumberOfRegionTransferPreferences;
                if (count < 2048)
                {
                    var arrayAddress = Pointer.GetAddress(offset + CountryOffsets.RegionTransferPreferences.Offset);
                    for (uint index = 0; index < count; index++)
                    {
                        preferences.Add(new RegionTransferPreference((uint)(arrayAddress + CountryOffsets.RegionTransferPreferences.Length * index)));
                    }
                }

                return preferences;
            }
        }

        public byte NumberOfTaxRules
        {
            get
            {
                return (byte)Pointer.GetCount(offset + CountryOffsets.TaxRules.Offset);
            }
        }

        /// <summary>
        /// Builds one TaxRule per entry, spaced by TaxRules.Length, and returns an empty list
        /// rather than null when there are none.
        /// </summary>
        public List<TaxRule> TaxRules
        {
            get
            {
                var taxRules = new List<TaxRule>();
                var count = NumberOfTaxRules;
                if (count < 2048)
                {
                    var arrayAddress = Pointer.GetAddress(offset + CountryOffsets.TaxRules.Offset);
                    for (uint index = 0; index < count; index++)
                    {
                        taxRules.Add(new TaxRule((uint)(arrayAddress + CountryOffsets.TaxRules.Length * index)));
                    }
                }

                return taxRules;
            }
        }

        /// <summary>
        /// The nation's code; the work-permit page takes its template rule from the nation coded "000".
        /// </summary>
        public string Code
        {
            // Reads the string at the code field through FMRTE_Framework.Memory.ReadString, with
            // its second argument set to true.
            get { return FMRTE_Framework.Memory.ReadString(offset + CountryOffsets.Code, true); }
        }

        /// <summary>
        /// Returns the shared GameContext.Current, so every nation reports the same context.
        /// </summary>
        public GameContext GameContext
        {
            get { return GameContext.Current; }
        }

        public NationRegulations Regulations
        {
            // Wraps this nation in a new NationRegulations object on each read; nothing is kept
            // between calls.
            get { return new NationRegulations(this); }
        }

        public short YearAffiliatedFIFA
        {
            get { return Int16(offset + CountryOffsets.YearOfJoiningFIFA); }
            // The three year fields are 16-bit values, which is enough for a four-digit year.
            set { Int16(offset + CountryOffsets.YearOfJoiningFIFA, (short)value); }
        }

        public short YearAffiliatedToFederation
        {
            get { return Int16(offset + CountryOffsets.YearOfJoiningFederation); }
            set { Int16(offset + CountryOffsets.YearOfJoiningFederation, (short)value); }
        }

        public short YearAssociationFormed
        {
            get { return Int16(offset + CountryOffsets.YearAssociationFormed); }
            set { Int16(offset + CountryOffsets.YearAssociationFormed, (short)value); }
        }

        public sbyte FaPatience
        {
            // Stored signed, so values from -128 to 127 can be written.
            get { return SByte(offset + CountryOffsets.FaPatience); }
            set { SByte(offset + CountryOffsets.FaPatience, (sbyte)value); }
        }

        public byte YouthRating
        {
            get
            {
                // A CountryOffsets offset of 0 means the field is absent from this layout, so the getter
                // reports 0 and the setter ignores writes.
                if (CountryOffsets.YouthRating > 0)
                {
                    return Byte(offset + CountryOffsets.YouthRating);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (CountryOffsets.YouthRating > 0)
                {
                    Byte(offset + CountryOffsets.YouthRating, value);
                }
            }
        }

        public byte ForgeinManagerLikelihood
        {
            get { return Byte(offset + CountryOffsets.ForgeinManagerLikelihood); }
            set { Byte(offset + CountryOffsets.ForgeinManagerLikelihood, value); }
        }

        /// <summary>
        /// Same absent-field rule as YouthRating: an offset of 0 reads as 0 and ignores writes.
        /// </summary>
        public byte FaFinancialPower
        {
            get
            {
                if (CountryOffsets.FaFinancialPower > 0)
                {
                    return Byte(offset + CountryOffsets.FaFinancialPower);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (CountryOffsets.FaFinancialPower > 0)
                {
                    Byte(offset + CountryOffsets.FaFinancialPower, value);
                }
            }
        }

        /// <summary>
        /// The three coordinates are read-only 32-bit values; IsActive uses them for its range
        /// check.
        /// </summary>
        public int X { get { return Int(offset + CountryOffsets.X); } }
        public int Y { get { return Int(offset + CountryOffsets.Y); } }
        public int Z { get { return Int(offset + CountryOffsets.Z); } }

        /// <summary>
        /// Uses the live Name, so the text shown for a nation follows changes in game memory.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

        // The nation's own reads and writes: one call reads the field, and a second argument
        // writes it.
        private static byte Byte(long address) { return ProcessManager.ReadByte(address); }
        /// <summary>
        /// ProcessManager's write calls take the value first and the address second, the reverse of
        /// the argument order used by these helpers.
        /// </summary>
        private static void Byte(long address, byte value) { ProcessManager.WriteByte(value, address); }
        private static sbyte SByte(long address) { return ProcessManager.ReadSByte(address); }
        private static void SByte(long address, sbyte value) { ProcessManager.WriteSByte(value, address); }
        private static short Int16(long address) { return ProcessManager.ReadInt16(address); }
        private static void Int16(long address, short value) { ProcessManager.WriteInt16(value, address); }
        /// <summary>
        /// Int reads and writes 32-bit values; FIFAScore and the X, Y and Z coordinates are built
        /// on it.
        /// </summary>
        private static int Int(long address) { return ProcessManager.ReadInt32(address); }
        private static void Int(long address, int value) { ProcessManager.WriteInt32(value, address); }
    }
}
