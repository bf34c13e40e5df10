using System;
using System.Collections.Generic;
using FMRTE_Framework.Utilities;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// One nation record in the running game's memory. Every property reads or writes the live
    /// process at the base offset plus a field offset from DbF.Nation, so each getter reads afresh
    /// and each setter takes effect at once.
    /// </summary>
    internal sealed class Nation : AbstractClub
    {
        public Nation(uint address) : base(address) { }

        /// <summary>
        /// Counts the record as a real nation only if all of these hold: the base check passes, the
        /// name is non-empty, the continent resolves and is itself active, and X, Y and Z each lie
        /// in the range. Any failure returns false.
        /// </summary>
        internal override bool IsActive()
                    {
            if (base.IsActive() &&
                !string.IsNullOrEmpty(Name))
            {
                // Read into a local because each property access reads process memory again.
                var continent = Continent;
                if (continent != null && continent.IsActive())
                {
                    var x = X;
                    var y = Y;
                    var z = Z;
                    // Both bounds are inclusive, so 419999 and -1000 pass, while 420000 and -1001
                    // fail.
                    const int max = 419999;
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
        /// Culture-sensitive ordering by name. n must not be null.
        /// </summary>
        public int CompareTo(Nation n)
        {
            return Name.CompareTo(n.Name);
        }

        private uint CapitalAddress
        {
            get { return Pointer.GetAddress(offset + DbF.Nation.Capital); }
            set { Pointer.SetAddress(value, offset + DbF.Nation.Capital); }
        }

        public City Capital
        {
            get
            {
                // A zero pointer means no capital, so null is returned rather than wrapping
                // address 0.
                if (CapitalAddress == 0)
                {
                    return null;
                }
                else
                {
                    return City.Element(CapitalAddress);
                }
            }
        }

        private uint ContinentAddress
        {
            get { return Pointer.GetAddress(offset + DbF.Nation.Continent); }
        }

        public Continent Continent
        {
            get
            {
                // Any exception while resolving the continent becomes null, which IsActive treats
                // as inactive.
                try
                {
                    return Continent.Element(ContinentAddress);
                }
                catch
                {
                    return null;
                }
            }
        }

        public CountryDevelopment Development
        {
            // The raw byte is cast straight to the enum, so a byte with no defined member still
            // casts without error.
            get { return (CountryDevelopment)Byte(offset + DbF.Nation.Development); }
            set { Byte(offset + DbF.Nation.Development, (byte)value); }
        }

        public byte Economy
        {
            get { return Byte(offset + DbF.Nation.Economy); }
            set { Byte(offset + DbF.Nation.Economy, value); }
        }

        public byte FIFAPosition
        {
            get { return Byte(offset + DbF.Nation.FIFAPosition); }
            set { Byte(offset + DbF.Nation.FIFAPosition, value); }
        }

        public int FIFAScore
        {
            get { return Int(offset + DbF.Nation.FIFAPoints); }
            set { Int(offset + DbF.Nation.FIFAPoints, value); }
        }

        public CountryImportance Importance
        {
            get { return (CountryImportance)Byte(offset + DbF.Nation.Importance); }
            set { Byte(offset + DbF.Nation.Importance, (byte)value); }
        }

        public byte LeagueImportancy
        {
            get { return Byte(offset + DbF.Nation.LeagueImportancy); }
            set { Byte(offset + DbF.Nation.LeagueImportancy, value); }
        }

        /// <summary>
        /// obj must be a non-null Nation, since the cast gives null for anything else and
        /// other.Name is then dereferenced.
        /// </summary>
        public override int CompareTo(object obj)
        {
            var other = obj as Nation;
            return Name.CompareTo(other.Name);
        }

        public sbyte YearsToGainNationality
        {
            get { return SByte(offset + DbF.Nation.YearsToGainNationality); }
            set { SByte(offset + DbF.Nation.YearsToGainNationality, value); }
        }

        public GainNationalityType GainNationalityType
        {
            // Stored signed. The enum is read and written through an sbyte.
            get { return (GainNationalityType)SByte(offset + DbF.Nation.GainNationalityType); }
            set { SByte(offset + DbF.Nation.GainNationalityType, (sbyte)value); }
        }

        private byte NumberOfKits
        {
            // The kit count sits inside the kits block at a fixed distance from its start, while
            // the start itself holds the pointer to the kit array.
            get { return Byte(offset + DbF.Nation.Kits.Offset + (uint)DbF.Nation.Kits.NumberOfKits); }
        }

        private uint KitBaseAddress
        {
            get { return Pointer.GetAddress(offset + DbF.Nation.Kits.Offset); }
        }

        public Kit[] Kits
        {
            get
            {
                var numberOfKits = NumberOfKits;
                // A count of 100 or more yields null rather than an array. A count of 0 yields an
                // empty array, so callers must tell these apart.
                if (numberOfKits < 100)
                {
                    var kits = new Kit[numberOfKits];
                    var arrayAddress = KitBaseAddress;
                    for (var index = 0; index < numberOfKits; index++)
                    {
                        // Kits lie back to back. If Kits.Length were 40, index 2 would be read at
                        // base + 80.
                        var kitsOffset = (uint)(arrayAddress + index * DbF.Nation.Kits.Length);
                        kits[index] = Kit.Item(kitsOffset);
                    }

                    return kits;
                }

                return null;
            }
        }

        public byte NumberOfLanguages
        {
            get { return (byte)Pointer.GetCount(offset + DbF.Nation.Languages.Offset); }
        }

        public uint LanguagesAddress
        {
            get { return Pointer.GetAddress(offset + DbF.Nation.Languages.Offset); }
        }

        public LanguageKnowledge[] Languages
        {
            get
            {
                var numberOfLocalities = NumberOfLanguages;
                // Same cap as kits: 100 or more gives null.
                if (numberOfLocalities < 100)
                {
                    var localities = new LanguageKnowledge[numberOfLocalities];
                    var arrayAddress = LanguagesAddress;
                    for (uint index = 0; index < numberOfLocalities; index++)
                    {
                        var localityOffset = (uint)(arrayAddress + index * DbF.Nation.Languages.Length);
                        localities[index] = LanguageKnowledge.Element(localityOffset);
                    }

                    return localities;
                }

                return null;
            }
        }

        public int NumberOfAgreements
        {
            get
            {
                // An offset of 0 marks agreements as absent from this layout, so the count reads
                // as 0 and the setter does nothing.
                if (DbF.Nation.NationalityAgreements.Offset != 0)
                {
                    return Pointer.GetCount(offset + DbF.Nation.NationalityAgreements.Offset);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (DbF.Nation.NationalityAgreements.Offset != 0)
                {
                    // Only the count is written, keeping the low byte, so 256 writes 0. The array
                    // it points to is left as it is.
                    Pointer.SetCount(offset + DbF.Nation.NationalityAgreements.Offset, (byte)value);
                }
            }
        }

        public List<AgreementInfo> Agreements
        {
            get
            {
                var numberOfAgreements = NumberOfAgreements;
                // Unlike the preference and tax lists below, a count of 100 or more gives null
                // here instead of an empty list.
                if (numberOfAgreements < 100)
                {
                    var agreements = new List<AgreementInfo>();
                    // When the offset is 0 the count is 0, so the loop does not run.
                    var arrayAddress = Pointer.GetAddress(offset + DbF.Nation.NationalityAgreements.Offset);
                    for (var index = 0; index < numberOfAgreements; index++)
                    {
                        var agreementOffset = (uint)(arrayAddress + index * DbF.Nation.AgreementInfo.Length);
                        var agreement = AgreementInfo.Element(agreementOffset);
                        agreements.Add(agreement);
                    }

                    return agreements;
                }

                return null;
            }
        }

        public int NumberOfNationsTreatedAsUE
        {
            get
            {
                if (DbF.Nation.NationsTreatedAsUE.Offset != 0)
                {
                    return Pointer.GetCount(offset + DbF.Nation.NationsTreatedAsUE.Offset);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (DbF.Nation.NationsTreatedAsUE.Offset != 0)
                {
                    Pointer.SetCount(offset + DbF.Nation.NationsTreatedAsUE.Offset, (byte)value);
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
                    var arrayAddress = Pointer.GetAddress(offset + DbF.Nation.NationsTreatedAsUE.Offset);
                    for (var index = 0; index < numberOfNations; index++)
                    {
                        var nationOffset = (uint)(arrayAddress + index * DbF.Nation.TreatedAsUEInfo.Length);
                        // Each slot here holds a pointer to the entry, so it takes one more
                        // dereference than agreements, which are read in place.
                        var nation = TreatedAsUEInfo.Element(Pointer.GetAddress(nationOffset));
                        nations.Add(nation);
                    }

                    return nations;
                }

                return null;
            }
        }

        public int NumberOfEuroCoefficients
        {
            get
            {
                // An offset of 0 means the layout has no coefficients, and the count reads as 0.
                if (DbF.Nation.EuroCoefficients.Offset != 0)
                {
                    return Pointer.GetCount(offset + DbF.Nation.EuroCoefficients.Offset);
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
                // A count of 100 or more gives null.
                if (numberOfCoefficients < 100)
                {
                    var coefficients = new List<EuroCoefficient>();
                    var arrayAddress = Pointer.GetAddress(offset + DbF.Nation.EuroCoefficients.Offset);
                    for (var index = 0; index < numberOfCoefficients; index++)
                    {
                        var coefficientOffset = (uint)(arrayAddress + index * DbF.Nation.EuroCoefficient.Length);
                        var coefficient = EuroCoefficient.Element(coefficientOffset);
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
                // The count is truncated to a byte before the 2048 check below.
                return (byte)Pointer.GetCount(offset + DbF.Nation.NationTransferPreferences.Offset);
            }
        }

        public List<NationTransferPreference> NationTransferPreferences
        {
            get
            {
                // The list is built before the count check, so this getter never returns null. A
                // count of 0 gives an empty list.
                var preferences = new List<NationTransferPreference>();
                var count = NumberOfNationTransferPreferences;
                if (count < 2048)
                {
                    var arrayAddress = Pointer.GetAddress(offset + DbF.Nation.NationTransferPreferences.Offset);
                    for (uint index = 0; index < count; index++)
                    {
                        // Entry i is read in place at base + Length * i.
                        preferences.Add(NationTransferPreference.Element((uint)(arrayAddress + DbF.Nation.NationTransferPreferences.Length * index)));
                    }
                }

                return preferences;
            }
        }

        public byte NumberOfContinentTransferPreferences
        {
            get
            {
                return (byte)Pointer.GetCount(offset + DbF.Nation.ContinentTransferPreferences.Offset);
            }
        }

        public List<ContinentTransferPreference> ContinentTransferPreferences
        {
            get
            {
                // Never null. A count of 0 gives an empty list.
                var preferences = new List<ContinentTransferPreference>();
                var count = NumberOfContinentTransferPreferences;
                if (count < 2048)
                {
                    var arrayAddress = Pointer.GetAddress(offset + DbF.Nation.ContinentTransferPreferences.Offset);
                    for (uint index = 0; index < count; index++)
                    {
                        preferences.Add(ContinentTransferPreference.Element((uint)(arrayAddress + DbF.Nation.ContinentTransferPreferences.Length * index)));
                    }
                }

                return preferences;
            }
        }

        public byte NumberOfRegionTransferPreferences
        {
            get
            {
                return (byte)Pointer.GetCount(offset + DbF.Nation.RegionTransferPreferences.Offset);
            }
        }

        public List<RegionTransferPreference> RegionTransferPreferences
        {
            get
            {
                // Never null. A count of 0 gives an empty list.
                var preferences = new List<RegionTransferPreference>();
                var count = NumberOfRegionTransferPreferences;
                if (count < 2048)
                {
                    var arrayAddress = Pointer.GetAddress(offset + DbF.Nation.RegionTransferPreferences.Offset);
                    for (uint index = 0; index < count; index++)
                    {
                        preferences.Add(RegionTransferPreference.Element((uint)(arrayAddress + DbF.Nation.RegionTransferPreferences.Length * index)));
                    }
                }

                return preferences;
            }
        }

        public byte NumberOfTaxRules
        {
            get
            {
                return (byte)Pointer.GetCount(offset + DbF.Nation.TaxRules.Offset);
            }
        }

        public List<TaxRule> TaxRules
        {
            get
            {
                // Never null. A count of 0 gives an empty list.
                var taxRules = new List<TaxRule>();
                var count = NumberOfTaxRules;
                if (count < 2048)
                {
                    var arrayAddress = Pointer.GetAddress(offset + DbF.Nation.TaxRules.Offset);
                    for (uint index = 0; index < count; index++)
                    {
                        taxRules.Add(TaxRule.Element((uint)(arrayAddress + DbF.Nation.TaxRules.Length * index)));
                    }
                }

                return taxRules;
            }
        }

        public short YearAffiliatedFIFA
        {
            // Stored as a 16-bit year.
            get { return Int16(offset + DbF.Nation.YearOfJoiningFIFA); }
            set { Int16(offset + DbF.Nation.YearOfJoiningFIFA, (short)value); }
        }

        public short YearAffiliatedToFederation
        {
            get { return Int16(offset + DbF.Nation.YearOfJoiningFederation); }
            set { Int16(offset + DbF.Nation.YearOfJoiningFederation, (short)value); }
        }

        public short YearAssociationFormed
        {
            get { return Int16(offset + DbF.Nation.YearAssociationFormed); }
            set { Int16(offset + DbF.Nation.YearAssociationFormed, (short)value); }
        }

        public sbyte FaPatience
        {
            get { return SByte(offset + DbF.Nation.FaPatience); }
            set { SByte(offset + DbF.Nation.FaPatience, (sbyte)value); }
        }

        public byte YouthRating
        {
            get
            {
                // A DbF offset of 0 means the field is absent from this layout, so the getter
                // reports 0 and the setter ignores writes.
                if (DbF.Nation.YouthRating > 0)
                {
                    return Byte(offset + DbF.Nation.YouthRating);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (DbF.Nation.YouthRating > 0)
                {
                    Byte(offset + DbF.Nation.YouthRating, value);
                }
            }
        }

        public byte ForgeinManagerLikelihood
        {
            get { return Byte(offset + DbF.Nation.ForgeinManagerLikelihood); }
            set { Byte(offset + DbF.Nation.ForgeinManagerLikelihood, value); }
        }

        public byte FaFinancialPower
        {
            get
            {
                // Same absent-field rule as YouthRating: an offset of 0 reads as 0 and ignores
                // writes.
                if (DbF.Nation.FaFinancialPower > 0)
                {
                    return Byte(offset + DbF.Nation.FaFinancialPower);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (DbF.Nation.FaFinancialPower > 0)
                {
                    Byte(offset + DbF.Nation.FaFinancialPower, value);
                }
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
