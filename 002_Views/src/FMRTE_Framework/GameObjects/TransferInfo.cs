/*
 * Exposes one transfer record in game memory, with nothing buffered on the object. Every property
 * first reads a pointer at Address plus an offset. For the deal terms that offset is
 * TransferInfoTransferValues plus a field offset, summed before that single read. The property
 * then reads or writes the target directly. Players and teams are resolved through PlayersCache
 * and TeamsCache, and the type and stage come from casts of raw bytes. ToString reads five
 * properties this way, so it reflects the game state at the moment it is called.
 */
using System;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Holds only the record address inherited from BaseObject, while all field values live in the
    /// game process.
    /// </summary>
    internal sealed class TransferInfo : BaseObject
    {
        public TransferInfo(uint addr) : base(addr)
        {
        }

        public int PlayerPersonAddress
        {
            get
            {
                // Returns the player's in-game address as stored, without the PlayerOffsetDiff
                // adjustment the Player getter applies, and it has no setter.
                var val = Memory.ReadInt32(Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoPlayerPerson));
                return val;
            }
        }
        
        public Player Player
        {
            get
            {
                // Same conversion as in TransferDate: PlayerOffsetDiff is subtracted from the
                // stored in-game address to get the record start PlayersCache is keyed by.
                var val = (uint) (Memory.ReadUInt32(Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoPlayerPerson)) - Offsets.PlayerOffsetDiff);
                return PlayersCache.GetPlayerFromOffset(val);
            }
            set
            {
                // A null value throws on reading BaseAddress, before the write happens.
                Memory.WriteUInt32(value.BaseAddress, Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoPlayerPerson));
            }
        }

        public Team SellerTeam
        {
            // Unlike Player, the team pointer goes to TeamsCache with no offset correction, so the
            // stored value is the lookup key itself.
            get { return TeamsCache.GetTeamFromOffset(Memory.ReadUInt32(Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoSellerTeam))); }
            set { Memory.WriteUInt32(value.Address, Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoSellerTeam)); }
        }

        public Team BuyerTeam
        {
            get { return TeamsCache.GetTeamFromOffset(Memory.ReadUInt32(Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoBuyerTeam))); }
            // The team address is written to two slots, first the buyer-team slot and then the one
            // at TransferInfoSellerBuyerNationId. The SellerTeam setter writes only its own slot.
            set { Memory.WriteUInt32(value.Address, Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoBuyerTeam)); Memory.WriteUInt32(value.Address, Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoSellerBuyerNationId)); }
        }

        public TransferType TransferType
        {
            get
            {
                // The byte is cast to TransferType with no range check, so a byte matching no
                // named member still yields an enum value.
                var val = Memory.ReadByte(Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferType));
                return (TransferType) val;
            }
            set
            {
                // The cast keeps only the low 8 bits of the enum value, and only that one byte is
                // written.
                Memory.WriteByte((byte)value, Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferType));
            }
        }

        public int Value
        {
            get
            {
                // The pointed 32-bit integer is passed through ReadFloatInt32, whose second
                // argument is true for every game version other than 16.
                var val = Memory.ReadFloatInt32(Memory.ReadInt32(Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoValue)), (Globals.GameVersion != 16));
                return val;
            }
            set
            {
                // WriteFloatInt32 encodes the value with the same version flag the getter uses,
                // and the result is then stored as a plain 32-bit integer.
                Memory.WriteInt32(Memory.WriteFloatInt32(value, (Globals.GameVersion != 16)), Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoValue));
            }
        }

        public TransferStage Status
        {
            get
            {
                // The byte is cast to TransferStage without validation, as with TransferType.
                var val = Memory.ReadByte(Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoStatus));
                return (TransferStage) val;
            }
            set
            {
                Memory.WriteByte((byte)value, Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoStatus));
            }
        }

        public bool ArrangeFriendly
        {
            get
            {
                var value = Memory.ReadByte(Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoArrangeFriendly));
                // Any nonzero byte reads as true, while the setter only ever stores 1 or 0.
                if (value == 0)
                    return false;

                return true;
            }
            set
            {
                if(value)
                    Memory.WriteByte((byte)1, Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoArrangeFriendly));
                else
                    Memory.WriteByte((byte)0, Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoArrangeFriendly));
            }
        }

        public byte PercentageProfitNextSale
        {
            get
            {
                // This is a raw byte, so the setter stores whatever value from 0 to 255 it is
                // given.
                var value = Memory.ReadByte(Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoPercentageProfitNextSale));
                return value;
            }
            set
            {
                Memory.WriteByte(value, Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoPercentageProfitNextSale));
            }
        }

        /// <summary>
        /// The clauses from here on each keep an amount as a 32-bit integer and, where present, a
        /// count as a separate byte under its own offset. Each half is read and written on its own,
        /// so changing one leaves the other as it was.
        /// </summary>
        public Int32 BuyBackPrice
        {
            get
            {
                // This is read as a plain 32-bit integer, without the version-dependent
                // ReadFloatInt32 conversion that Value uses. The same holds for every Int32
                // property below.
                var val = Memory.ReadInt32(Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoBuyBackPrice));
                return val;
            }
            set
            {
                Memory.WriteInt32(value, Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoBuyBackPrice));
            }
        }

        public Int32 MonthlyInstallmentsValue
        {
            get
            {
                // This pairs with MonthlyInstallmentsMonths, and setting one does not recompute
                // the other.
                var val = Memory.ReadInt32(Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoMonthlyInstallmentsValue));
                return val;
            }
            set
            {
                Memory.WriteInt32(value, Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoMonthlyInstallmentsValue));
            }
        }

        public byte MonthlyInstallmentsMonths
        {
            get
            {
                var value = Memory.ReadByte(Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoMonthlyInstallmentsMonths));
                return value;
            }
            set
            {
                Memory.WriteByte(value, Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoMonthlyInstallmentsMonths));
            }
        }

        /// <summary>
        /// This pairs with the AfterLeagueAppearances byte below.
        /// </summary>
        public Int32 AfterLeagueAppearancesValue
        {
            get
            {
                var val = Memory.ReadInt32(Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoAfterLeagueAppearancesValue));
                return val;
            }
            set
            {
                Memory.WriteInt32(value, Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoAfterLeagueAppearancesValue));
            }
        }

        public byte AfterLeagueAppearances
        {
            get
            {
                var value = Memory.ReadByte(Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoAfterLeagueAppearances));
                return value;
            }
            set
            {
                Memory.WriteByte(value, Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoAfterLeagueAppearances));
            }
        }

        /// <summary>
        /// This pairs with the PerLeagueAppearances byte below.
        /// </summary>
        public Int32 PerLeagueAppearancesValue
        {
            get
            {
                var val = Memory.ReadInt32(Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoPerLeagueAppearancesValue));
                return val;
            }
            set
            {
                Memory.WriteInt32(value, Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoPerLeagueAppearancesValue));
            }
        }

        public byte PerLeagueAppearances
        {
            get
            {
                var value = Memory.ReadByte(Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoPerLeagueAppearances));
                return value;
            }
            set
            {
                Memory.WriteByte(value, Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoPerLeagueAppearances));
            }
        }

        /// <summary>
        /// This pairs with the AfterInternationalAppearances byte below.
        /// </summary>
        public Int32 AfterInternationalAppearancesValue
        {
            get
            {
                var val = Memory.ReadInt32(Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoAfterInternationalAppearancesValue));
                return val;
            }
            set
            {
                Memory.WriteInt32(value, Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoAfterInternationalAppearancesValue));
            }
        }

        public byte AfterInternationalAppearances
        {
            get
            {
                var value = Memory.ReadByte(Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoAfterInternationalAppearances));
                return value;
            }
            set
            {
                Memory.WriteByte(value, Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoAfterInternationalAppearances));
            }
        }

        /// <summary>
        /// This pairs with the MinimumLeagueGoals byte below.
        /// </summary>
        public Int32 MinimumLeagueGoalsValue
        {
            get
            {
                var val = Memory.ReadInt32(Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoMinimumLeagueGoalsValue));
                return val;
            }
            set
            {
                Memory.WriteInt32(value, Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoMinimumLeagueGoalsValue));
            }
        }

        /// <summary>
        /// As with the other count bytes, the range is 0 to 255 and the setter does no checking.
        /// </summary>
        public byte MinimumLeagueGoals
        {
            get
            {
                var value = Memory.ReadByte(Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoMinimumLeagueGoals));
                return value;
            }
            set
            {
                Memory.WriteByte(value, Memory.ReadUInt32(this.Address + UIOffsets.TransferInfoTransferValues + UIOffsets.TransferInfoMinimumLeagueGoals));
            }
        }

        public override string ToString()
        {
            // Each of the five values is read from memory at call time, so any failure in those
            // getters surfaces here too.
            return string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}", Player," : Buyer ",BuyerTeam," : Seller : ",SellerTeam," : Transfer Value : ",Value," : Status : ",Status);
        }
    
        /// <summary>
        /// This mirrors the nested Offsets class in TransferDate, so each class resolves
        /// PlayerOffsetDiff through its own private type.
        /// </summary>
        private static class Offsets
        {
            /// <summary>
            /// How far into a player's record lies the address the game knows the player by.
            /// </summary>
            public static int PlayerOffsetDiff { get { return FMRTE_Framework.Offsets.PlayerOffsets.AddressUsedInGame; } }
        }
    }
}
