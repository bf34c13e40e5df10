using System;
namespace ZalsaTia.GameObjects
{
	/// <summary>
	/// Every property reads or writes the running game's memory on each access. Nothing is cached,
	/// so values reflect the game at the moment of the call.
	/// </summary>
	internal sealed class Affiliation : BaseObject
	{
		public uint ParentClubAddress
		{
			get
			{
				return GameMemory.ReadUInt32(AddressResolver.Resolve(this.ObjectAddress + Offsets.AffiliationParentClub));
			}
			set
			{
				GameMemory.WriteUInt32(value, AddressResolver.Resolve(this.ObjectAddress + Offsets.AffiliationParentClub));
			}
		}
		public uint FeederClubAddress
		{
			get
			{
				return GameMemory.ReadUInt32(AddressResolver.Resolve(this.ObjectAddress + Offsets.AffiliationFeederClub));
			}
			set
			{
				GameMemory.WriteUInt32(value, AddressResolver.Resolve(this.ObjectAddress + Offsets.AffiliationFeederClub));
			}
		}
		public Club ParentClub
		{
			get
			{
				return ObjectFactory.GetClub(this.ParentClubAddress);
			}
			set
			{
				// Only the club's address is stored, and a null club throws here.
				this.ParentClubAddress = value.ObjectAddress;
			}
		}
		public Club FeederClub
		{
			get
			{
				return ObjectFactory.GetClub(this.FeederClubAddress);
			}
			set
			{
				// Only the club's address is stored, and a null club throws here.
				this.FeederClubAddress = value.ObjectAddress;
			}
		}
		public AffiliationType Type
		{
			get
			{
				return (AffiliationType)GameMemory.ReadByte(AddressResolver.Resolve(this.ObjectAddress + Offsets.AffiliationType));
			}
			set
			{
				GameMemory.WriteByte((byte)value, AddressResolver.Resolve(this.ObjectAddress + Offsets.AffiliationType));
			}
		}
		public Benefits GetBenefits
		{
			get
			{
				return (Benefits)GameMemory.ReadInt32(AddressResolver.Resolve(this.ObjectAddress + Offsets.AffiliationBenefits));
			}
			set
			{
				// The new flags are OR-ed into the stored ones, so assigning can only add
				// benefits. Existing benefits are never cleared, and assigning zero leaves the
				// field unchanged.
				Benefits benefits = this.GetBenefits | value;
				int value2 = (int)benefits;
				GameMemory.WriteInt32(value2, AddressResolver.Resolve(this.ObjectAddress + Offsets.AffiliationBenefits));
			}
		}
		public DateTime StartDate
		{
			get
			{
				return GameMemory.ReadDate(AddressResolver.Resolve(this.ObjectAddress + Offsets.AffiliationStartDate), VersionFlags.Get(37224) != 0);
			}
			set
			{
				GameMemory.WriteDate(value, AddressResolver.Resolve(this.ObjectAddress + Offsets.AffiliationStartDate));
			}
		}
		public int AnnualPayment
		{
			get
			{
				return MoneyConverter.FromGame(GameMemory.ReadInt32(AddressResolver.Resolve(this.ObjectAddress + Offsets.AffiliationAnnualPayment)), VersionFlags.Get(37228) != 0);
			}
			set
			{
				GameMemory.WriteInt32(MoneyConverter.ToGame(value, VersionFlags.Get(37232) != 0), AddressResolver.Resolve(this.ObjectAddress + Offsets.AffiliationAnnualPayment));
			}
		}
		public Affiliation(uint thisObjectPointer) : base(thisObjectPointer)
		{
		}
	}
}
