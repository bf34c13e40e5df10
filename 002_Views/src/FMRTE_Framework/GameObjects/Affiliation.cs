/*
 * Presents one affiliation record in the running game's memory as typed properties. Each accessor
 * adds a field offset from AffiliationOffsets to ObjectAddress, passes the sum through
 * AddressResolver.Resolve, and then reads or writes the raw value through GameMemory. The club
 * properties sit on top of the raw address properties, and the payment amount is converted between
 * game and display currency.
 */
using System;
using FMRTE_Framework.Converters;
using FMRTE_Framework.Offsets;
using VersionFlags = FMRTE_Framework.GameObjects.ConstantTable;
namespace FMRTE_Framework.GameObjects
{
	internal sealed class Affiliation : BaseObject
	{
		public uint ParentClubAddress
		{
			get
			{
				return GameMemory.ReadUInt32(AddressResolver.Resolve(this.ObjectAddress + AffiliationOffsets.ParentClub));
			}
			set
			{
				GameMemory.WriteUInt32(value, AddressResolver.Resolve(this.ObjectAddress + AffiliationOffsets.ParentClub));
			}
		}
		public uint FeederClubAddress
		{
			get
			{
				return GameMemory.ReadUInt32(AddressResolver.Resolve(this.ObjectAddress + AffiliationOffsets.FeederClub));
			}
			set
			{
				GameMemory.WriteUInt32(value, AddressResolver.Resolve(this.ObjectAddress + AffiliationOffsets.FeederClub));
			}
		}
		public Club ParentClub
		{
			get
			{
				// A new Club wrapper is built over the stored address on every read.
				return new Club(this.ParentClubAddress);
			}
			set
			{
				// Only the club's address is written into the record.
				this.ParentClubAddress = value.ObjectAddress;
			}
		}
		public Club FeederClub
		{
			get
			{
				return new Club(this.FeederClubAddress);
			}
			set
			{
				this.FeederClubAddress = value.ObjectAddress;
			}
		}
		public AffiliationType Type
		{
			get
			{
				return (AffiliationType)GameMemory.ReadByte(AddressResolver.Resolve(this.ObjectAddress + AffiliationOffsets.Type));
			}
			set
			{
				GameMemory.WriteByte((byte)value, AddressResolver.Resolve(this.ObjectAddress + AffiliationOffsets.Type));
			}
		}
		public Benefits GetBenefits
		{
			get
			{
				return (Benefits)GameMemory.ReadInt32(AddressResolver.Resolve(this.ObjectAddress + AffiliationOffsets.Benefits));
			}
			set
			{
				// The new flags are ORed into the current ones, so this can add benefits but not
				// clear them; for example, stored 0b01 with value 0b10 writes 0b11.
				Benefits benefits = this.GetBenefits | value;
				int value2 = (int)benefits;
				GameMemory.WriteInt32(value2, AddressResolver.Resolve(this.ObjectAddress + AffiliationOffsets.Benefits));
			}
		}
		public DateTime StartDate
		{
			get
			{
				// The second argument is true when VersionFlags.Get(37224) is nonzero.
				return GameMemory.ReadDate(AddressResolver.Resolve(this.ObjectAddress + AffiliationOffsets.StartDate), VersionFlags.Get(37224) != 0);
			}
			set
			{
				GameMemory.WriteDate(value, AddressResolver.Resolve(this.ObjectAddress + AffiliationOffsets.StartDate));
			}
		}
		public int AnnualPayment
		{
			get
			{
				// The stored amount is converted to the used currency here, and the setter
				// converts back with ConvertToGameCurrency.
				return CurrencyConverter.ConvertToUsedCurrency(GameMemory.ReadInt32(AddressResolver.Resolve(this.ObjectAddress + AffiliationOffsets.AnnualPayment)));
			}
			set
			{
				GameMemory.WriteInt32(CurrencyConverter.ConvertToGameCurrency(value), AddressResolver.Resolve(this.ObjectAddress + AffiliationOffsets.AnnualPayment));
			}
		}
		/// <summary>
		/// The record pointer is handed unchanged to BaseObject.
		/// </summary>
		public Affiliation(uint thisObjectPointer) : base(thisObjectPointer)
		{
		}
	}
}
