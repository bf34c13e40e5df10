/*
 * Wraps one tax rule record and also supplies static lists for choosing a tax type and a person
 * type. The three money amounts are converted between the game's stored currency and the currency
 * in use: conversion happens on every read and reverses on every write. The year, type, person
 * type and rate are read and written as raw values. Two further properties live only in this
 * object and are not backed by Pool.
 */
using FMRTE_Framework.GameObjects.GameConstants;
using FMRTE_Framework.Helpers;
using System.Collections.Generic;
using System;
using FMRTE_Framework.Offsets;
using FMRTE_Framework.Converters;

namespace FMRTE_Framework.GameObjects
{
    internal sealed class TaxRule : BaseObject
    {
        public TaxRule(uint address)
            : base(address)
        {
        }

        /// <summary>
        /// Builds a new list on every get, with one pair per value that Enum.GetValues returns, in
        /// that order. Callers can change the returned list without affecting later calls.
        /// </summary>
        public static List<KeyValuePair<TaxType, string>> TaxTypesList
        {
            get
            {
                List<KeyValuePair<TaxType, string>> taxTypes = new List<KeyValuePair<TaxType, string>>();
                var enumValues = Enum.GetValues(typeof(TaxType));

                foreach (var item in enumValues)
                {
                    var valString = item.ToString();
                    // The translation key is the TaxRuleStrings prefix, then the enum name, then
                    // TextSuffix. The enum name itself is passed as the second argument.
                    var friendly = LanguageGuide.GetTranslation(Tr.TaxRuleStrings + valString + Tr.TextSuffix, valString);
                    taxTypes.Add(new KeyValuePair<TaxType, string>((TaxType)item, friendly));
                }

                return taxTypes;
            }
        }

        public static List<KeyValuePair<TaxPersonType, string>> TaxPersonTypesList
        {
            get
            {
                List<KeyValuePair<TaxPersonType, string>> taxPersonTypes = new List<KeyValuePair<TaxPersonType, string>>();
                var enumValues = Enum.GetValues(typeof(TaxPersonType));

                foreach (var item in enumValues)
                {
                    var valString = item.ToString();
                    // Uses the same key pattern as TaxTypesList, but with the
                    // TaxPersonalTypeStrings prefix.
                    var friendly = LanguageGuide.GetTranslation(Tr.TaxPersonalTypeStrings + valString + Tr.TextSuffix, valString);
                    taxPersonTypes.Add(new KeyValuePair<TaxPersonType, string>((TaxPersonType)item, friendly));
                }

                return taxPersonTypes;
            }
        }

        public int LowerAmount
        {
            get
            {
                // The stored int is in game currency. The getter converts it for display, and the
                // setter below applies the opposite conversion before writing.
                return CurrencyConverter.ConvertToUsedCurrency(Pool.ReadInt(Address + (uint)CountryOffsets.TaxRuleLowerAmount
));
            }
            set
            {
                Pool.WriteInt(CurrencyConverter.ConvertToGameCurrency(value), Address + (uint)CountryOffsets.TaxRuleLowerAmount
);
            }
        }

        public int UpperAmount
        {
            get
            {
                return CurrencyConverter.ConvertToUsedCurrency(Pool.ReadInt(Address + (uint)CountryOffsets.TaxRuleUpperAmount
));
            }
            set
            {
                Pool.WriteInt(CurrencyConverter.ConvertToGameCurrency(value), Address + (uint)CountryOffsets.TaxRuleUpperAmount
);
            }
        }

        public int CappedAmount
        {
            get
            {
                return CurrencyConverter.ConvertToUsedCurrency(Pool.ReadInt(Address + (uint)CountryOffsets.TaxRuleCappedAmount
));
            }
            set
            {
                Pool.WriteInt(CurrencyConverter.ConvertToGameCurrency(value), Address + (uint)CountryOffsets.TaxRuleCappedAmount
);
            }
        }

        public short Year
        {
            get
            {
                // The year is a signed 16-bit value, so it holds -32768 to 32767.
                return Pool.ReadShort(Address + (uint)CountryOffsets.TaxRuleTaxYear);
            }
            set
            {
                Pool.WriteShort(value, Address + (uint)CountryOffsets.TaxRuleTaxYear);
            }
        }

        public TaxType Type
        {
            get
            {
                // Only one byte is stored. Any byte value casts to an enum value even if that
                // value has no named member, and writing a value above 255 keeps only the low
                // byte.
                return (TaxType)Pool.ReadByte(Address + (uint)CountryOffsets.TaxRuleTaxType
);
            }
            set
            {
                Pool.WriteByte((byte)value, Address + (uint)CountryOffsets.TaxRuleTaxType
);
            }
        }

        public TaxPersonType PersonType
        {
            get
            {
                return (TaxPersonType)Pool.ReadByte(Address + (uint)CountryOffsets.TaxRuleTaxPersonType
);
            }
            set
            {
                Pool.WriteByte((byte)value, Address + (uint)CountryOffsets.TaxRuleTaxPersonType
);
            }
        }

        public float Percentage
        {
            get
            {
                // The rate is stored as a float and passes through with no currency or percentage
                // scaling.
                return Pool.ReadFloat(Address + (uint)CountryOffsets.TaxRuleRate
);
            }
            set
            {
                Pool.WriteFloat(value, Address + (uint)CountryOffsets.TaxRuleRate
);
            }
        }

        /// <summary>
        /// TimeFrame and DivisionLevel are plain auto-properties held in this instance. They start
        /// at zero, are not written to memory, and are not shared with other TaxRule objects at the
        /// same address.
        /// </summary>
        public int TimeFrame { get; set; }

        public int DivisionLevel { get; set; }
    }
}
