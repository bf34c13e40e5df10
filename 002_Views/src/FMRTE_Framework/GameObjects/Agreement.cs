/*
 * Reads an agreement record in the running game's memory at a fixed base address. Each property
 * reads the process afresh at its own offset, with nothing cached, so values follow the game, and
 * nothing here writes back.
 */
using System;
using System.Text;
using FMRTE_Framework.Offsets;

#pragma warning disable 1591

namespace FMRTE_Framework.GameObjects
{
	sealed class Agreement : BaseObject
	{
        public Agreement(UInt32 p_baseAddress) : base(p_baseAddress) { }

		public Int32 ID
		{
			get { return Game.RAMHandler.IntFromPtr(BaseAddress + AgreementOffsets.ID); }
		}

		public Int32 ID2
		{
			get 
			{
				return Game.RAMHandler.IntFromPtr(BaseAddress + AgreementOffsets.ID2);
			}
		}

        public Int32 RowID
		{
			get 
			{
				return Game.RAMHandler.IntFromPtr(BaseAddress + AgreementOffsets.RowID);
			}
		}

		public string Name
		{
			// The buffer is the UTF-16 maximum for MAX_STRING_LENGTH characters, (n + 1) * 2
			// bytes. A limit of 100 reads 202 bytes.
			get { return Game.RAMHandler.StringFromPtr(BaseAddress + AgreementOffsets.Name, Encoding.Unicode.GetMaxByteCount(Constants.MAX_STRING_LENGTH)); }
		}

		/// <summary>
		/// Each call reads the name from memory again, since nothing is cached.
		/// </summary>
		public override string ToString()
		{
			return this.Name;
		}
	}
}
