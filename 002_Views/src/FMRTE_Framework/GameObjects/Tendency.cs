/*
 * Reads and writes two single-byte fields of a game record in memory: a type at the object's
 * offset and a value four bytes further on.
 */
using System;

namespace FMRTE_Framework.GameObjects
{
	internal sealed class Tendency : BaseObject
	{
		public Tendency(uint address) : base(address)
		{
		}

		public Byte Type
		{
			get { return Memory.ReadByte(MemOffset); }
			set { Memory.WriteByte(value, MemOffset); }
		}

		public Byte Value
		{
			get { return Memory.ReadByte(MemOffset + 4); }
			set { Memory.WriteByte(value, MemOffset + 4); }
		}
	}
}
