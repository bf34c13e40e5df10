using System;


namespace FMRTE_Framework.GameObjects
{
	internal sealed class PlayerUnhappiness : BaseObject
	{
        public PlayerUnhappiness(uint inMemoryLocation)
            : base(inMemoryLocation)
		{
		}

		public DateTime InitDate
		{
			// Each date is an int at the offset, followed by a ushort flag four bytes later; any
			// nonzero flag is passed as true.
			get { return Serializer.ParseToDate(GameHelper.ReadInt(GetBaseAddress() + Offset.Player.playerUnhappiness.initDate), GameHelper.ReadUShort(GetBaseAddress() + Offset.Player.playerUnhappiness.initDate + 4) != 0); }
            set { Serializer.WriteDate(value, GetBaseAddress() + Offset.Player.playerUnhappiness.initDate); }
		}

		public DateTime EndDate
		{
			// Uses the same layout as InitDate: an int value, then a ushort flag at offset + 4.
			get { return Serializer.ParseToDate(GameHelper.ReadInt(GetBaseAddress() + Offset.Player.playerUnhappiness.endDate), GameHelper.ReadUShort(GetBaseAddress() + Offset.Player.playerUnhappiness.endDate + 4) != 0); }
			set { Serializer.WriteDate(value, GetBaseAddress() + Offset.Player.playerUnhappiness.endDate); }
		}

		public Int16 Reason
		{
			get { return GameHelper.ReadShort(GetBaseAddress() + Offset.Player.playerUnhappiness.reasonOff); }
			set { GameHelper.WriteInt((int)value, GetBaseAddress() + Offset.Player.playerUnhappiness.reasonOff); }
		}

		public UnhappinessType Type
		{
			// The type is stored as one signed byte.
			get { return (UnhappinessType)GameHelper.ReadSByteToInt(GetBaseAddress() + Offset.Player.playerUnhappiness.type); }
			set { GameHelper.WriteSByte((sbyte)value, GetBaseAddress() + Offset.Player.playerUnhappiness.type); }
		}
	}
}
