/*
 * Exposes one club debt record in game memory as typed properties, each reading or writing a fixed
 * offset from ClubDebtOffsets relative to the address given to the BaseObject constructor. The
 * class keeps no fields of its own; every property goes through the base read and write helpers.
 */
using System;
using FMRTE_Framework.Converters;
using HexFieldPosition = FMRTE_Framework.Offsets.ClubDebtOffsets;

namespace FMRTE_Framework.GameObjects
{
    internal sealed class ClubDebt : BaseObject
    {
        public ClubDebt(uint dbAddress)
            : base(dbAddress)
        {
        }

        #region Properties

        public int Amount
        {
            get
            {
                // Stored as an unsigned game-currency value; it is cast to int before conversion
                // to the currency in use.
                return CurrencyConverter.ConvertToUsedCurrency((int)this.ReadUInt(HexFieldPosition.ClubDebtAmount));
            }
            set
            {
                // Reverse of the getter: converted to game currency first, then stored as uint at
                // the offset the getter reads.
                this.WriteUInt((uint)CurrencyConverter.ConvertToGameCurrency(value), HexFieldPosition.ClubDebtAmount);
            }
        }

        public MoneyLoanedFrom LoanedFrom
        {
            get
            {
                // One byte cast straight to the enum with no range check, so a byte with no named
                // member comes back as an unnamed enum value.
                return (MoneyLoanedFrom)this.ReadByte(HexFieldPosition.ClubDebtLoanedFrom);
            }
            set
            {
                this.WriteByte((byte)value, HexFieldPosition.ClubDebtLoanedFrom);
            }
        }

        public DateTime EndDate
        {
            get
            {
                return this.ReadDate(HexFieldPosition.ClubDebtEndDate);
            }
            set
            {
                this.WriteDate(value, HexFieldPosition.ClubDebtEndDate);
            }
        }

        public DateTime StartDate
        {
            get
            {
                return this.ReadDate(HexFieldPosition.ClubDebtStartDate);
            }
            set
            {
                this.WriteDate(value, HexFieldPosition.ClubDebtStartDate);
            }
        }

        #endregion Properties
    }
}
