/*
 * Maps one unhappiness record in the game's memory to read-write properties. Each property adds a
 * field offset from PlayerUnhappinessOffsets, reached through the nested Offset classes, to
 * GetBaseAddress and reads or writes there on every access, so nothing is cached.
 */
using System;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;


namespace FMRTE_Framework.GameObjects
{
	internal sealed class PlayerUnhappiness : BaseObject
	{
        /// <summary>
        /// Nothing is read here; memory is touched only when a property is used.
        /// </summary>
        public PlayerUnhappiness(uint inMemoryLocation)
            : base(inMemoryLocation)
		{
		}

		public DateTime InitDate
		{
			// Each date is kept in the game's date format at its offset.
			get { return ProcessManager.ReadDateTime(GetBaseAddress() + Offset.Player.playerUnhappiness.initDate); }
            set { ProcessManager.WriteDateTime(value, GetBaseAddress() + Offset.Player.playerUnhappiness.initDate); }
		}

		public DateTime EndDate
		{
			// Uses the same layout as InitDate.
			get { return ProcessManager.ReadDateTime(GetBaseAddress() + Offset.Player.playerUnhappiness.endDate); }
			set { ProcessManager.WriteDateTime(value, GetBaseAddress() + Offset.Player.playerUnhappiness.endDate); }
		}

		public Int16 Reason
		{
			get { return GameHelper.ReadShort(GetBaseAddress() + Offset.Player.playerUnhappiness.reasonOff); }
			set { ProcessManager.WriteInt16(value, GetBaseAddress() + Offset.Player.playerUnhappiness.reasonOff); }
		}

		public UnhappinessType Type
		{
			// The field is one signed byte, widened to int before the enum cast; the setter
			// narrows to sbyte, so only values from -128 to 127 round-trip.
			get { return (UnhappinessType)GameHelper.ReadSByteToInt(GetBaseAddress() + Offset.Player.playerUnhappiness.type); }
			set { GameHelper.WriteSByte((sbyte)value, GetBaseAddress() + Offset.Player.playerUnhappiness.type); }
		}
	
		/// <summary>
		/// The unhappiness record's fields, as PlayerUnhappinessOffsets places them.
		/// </summary>
		private static class Offset
		{
			internal static class Player
			{
				/// <summary>
				/// Each getter re-reads PlayerUnhappinessOffsets on every access instead of keeping
				/// a copy.
				/// </summary>
				internal static class playerUnhappiness
				{
					public static int initDate { get { return PlayerUnhappinessOffsets.InitDate; } }
					public static int endDate { get { return PlayerUnhappinessOffsets.EndDate; } }
					public static int reasonOff { get { return PlayerUnhappinessOffsets.Reason; } }
					public static int type { get { return PlayerUnhappinessOffsets.Type; } }
				}
			}
		}

		/// <summary>
		/// All four properties are placed relative to wMemberOffset.
		/// </summary>
		private uint GetBaseAddress()
		{
			return wMemberOffset;
		}
	}
}
