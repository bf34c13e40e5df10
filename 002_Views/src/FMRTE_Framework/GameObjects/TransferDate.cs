/*
 * Wraps a transfer-date record in game memory by its address. Each property reads a pointer stored
 * at Address plus a UI offset, then reads or writes the value it targets, so every access touches
 * live memory.
 */
using System;

namespace FMRTE_Framework.GameObjects
{
    internal sealed class TransferDate : BaseObject
    {
        public TransferDate(uint addr) : base(addr)
        {
        }

        public Player Player
        {
            get
            {
                // The game stores an address that lies PlayerOffsetDiff bytes into the player
                // record, so the diff is subtracted to get the key PlayersCache uses: a stored
                // 0x2010 with a diff of 0x10 looks up 0x2000.
                var val = (uint) (Memory.ReadUInt32(Memory.ReadUInt32(this.Address + UIOffsets.TransferDatePlayerPerson)) - Offsets.PlayerOffsetDiff);
                return PlayersCache.GetPlayerFromOffset(val);
            }
            set
            {
                // A null value throws when BaseAddress is read, before anything is written.
                Memory.WriteUInt32(value.BaseAddress, Memory.ReadUInt32(this.Address + UIOffsets.TransferDatePlayerPerson));
            }
        }

        public DateTime Date
        {
            get
            {
                // The second argument is true for every game version except 16 and selects how
                // ReadDateTime decodes the stored date.
                var val = Memory.ReadDateTime(Memory.ReadUInt32(this.Address + UIOffsets.TransferDateValue), (Globals.GameVersion != 16));
                return val;
            }
            set
            {
                Memory.WriteDateTime(value, Memory.ReadUInt32(this.Address + UIOffsets.TransferDateValue));
            }
        }

        public override string ToString()
        {
            return string.Concat(this.Player, " : Date : ", this.Date);
        }
    
        private static class Offsets
        {
            /// <summary>
            /// How far into a player's record lies the address the game knows the player by.
            /// </summary>
            public static int PlayerOffsetDiff { get { return FMRTE_Framework.Offsets.PlayerOffsets.AddressUsedInGame; } }
        }
    }
}
