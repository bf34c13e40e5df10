/*
 * Exposes one contract clause, held in memory at a base offset, as properties that each read or
 * write a fixed byte offset from that base through NUManager and MemHelper.offsetMemory. Nothing
 * is cached: every get reads memory again and every set writes straight through. Some slots are
 * shared, so the ClauseType read first decides whether 0x04 holds a player UID or a club
 * reference, and whether 0x08 holds a club reference or a currency amount. Player and Club resolve
 * the raw numbers against GManager.MyData, and the two string methods format the clause for
 * display.
 */
namespace FMRTE_Framework.GameObjects
{
    sealed partial class PlayerClause : BaseObject
    {
        /// <summary>
        /// offset is the clause's base address; every field below is addressed relative to it.
        /// </summary>
        public PlayerClause(uint offset) : base(offset)
        {
        }

        /// <summary>
        /// Read-only raw int at the base; both string methods print it in hexadecimal, so 255 shows
        /// as "FF".
        /// </summary>
        public int flag
        {
            get { return NUManager.ReadInt(MemHelper.offsetMemory(offset)); }
        }

        public int PlayerUID
        {
            // Club reads these same four bytes as a club reference for SalaryClub and
            // WorkingWithYouthClub clauses, so writing a UID here for those types changes the
            // club.
            get { return NUManager.ReadInt(MemHelper.offsetMemory((offset + 0x04))); }
            set { NUManager.WriteInt(value, MemHelper.offsetMemory((offset + 0x04))); }
        }

        public Player Player
        {
            get
            {
                // With no loaded player list this returns the Game.NullPlayer placeholder instead
                // of null, so callers have to check for both.
                if (GManager.MyData.players == null)
                    return Game.NullPlayer;
                else
                    return GManager.MyData.players.Find(p => p.UID == PlayerUID);
            }
        }

        /// <summary>
        /// Possibile null value
        /// </summary>
        public Club Club
        {
            get
            {
                // ClauseType is read once so the test and the chosen slot agree; SalaryClub and
                // WorkingWithYouthClub keep the club at 0x04, and every other type keeps it at
                // 0x08.
                var ctype = ClauseType;
                if (ctype == ClauseType.SalaryClub || ctype == ClauseType.WorkingWithYouthClub)
                    return GManager.MyData.getClub(NUManager.ReadUInt(MemHelper.offsetMemory((offset + 0x04))));
                else
                    return GManager.MyData.getClub(NUManager.ReadUInt(MemHelper.offsetMemory((offset + 0x08))));
            }
            set
            {
                // Stores value.offset, the same kind of number the getter hands to getClub; a null
                // value throws NullReferenceException before anything is written.
                var ctype = ClauseType;
                if (ctype == ClauseType.SalaryClub || ctype == ClauseType.WorkingWithYouthClub)
                    NUManager.WriteUInt(value.offset, MemHelper.offsetMemory((offset + 0x04)));
                else
                    NUManager.WriteUInt(value.offset, MemHelper.offsetMemory((offset + 0x08)));
            }
        }

        public int Value
        {
            get
            {
                var ctype = ClauseType;
                // Win and Draw keep the amount at 0x08, where other types keep the club, and pass
                // true to CurrencyToValue; every other type reads 0x0C with false.
                if (ctype == ClauseType.Win || ctype == ClauseType.Draw)
                    return MathHelper.CurrencyToValue(NUManager.ReadInt(MemHelper.offsetMemory((offset + 0x08))), true);
                else
                    return MathHelper.CurrencyToValue(NUManager.ReadInt(MemHelper.offsetMemory((offset + 0x0C))), false);
            }
            set
            {
                // Uses the same slot and flag as the getter, so a written amount reads back the
                // same only while the clause type stays unchanged.
                var ctype = ClauseType;
                if (ctype == ClauseType.Win || ctype == ClauseType.Draw)
                    NUManager.WriteInt(MathHelper.ValueToCurrency(value, true), MemHelper.offsetMemory((offset + 0x08)));
                else
                    NUManager.WriteInt(MathHelper.ValueToCurrency(value, false), MemHelper.offsetMemory((offset + 0x0C)));
            }
        }

        public sbyte NeededValue
        {
            get { return NUManager.ReadSByte(MemHelper.offsetMemory((offset + 0x10))); }
            set { NUManager.WriteSByte(value, MemHelper.offsetMemory((offset + 0x10))); }
        }

        public sbyte ActualValue
        {
            get { return NUManager.ReadSByte(MemHelper.offsetMemory((offset + 0x11))); }
            set { NUManager.WriteSByte(value, MemHelper.offsetMemory((offset + 0x11))); }
        }

        public AppearenceType AppearenceType
        {
            get
            {
                // The byte is read unsigned, and any value outside 0 to 3 maps to Unknown.
                switch (NUManager.ReadByte(MemHelper.offsetMemory((offset + 0x13))))
                {
                    case 0:
                        return AppearenceType.FirstTeam;
                    case 1:
                        return AppearenceType.SubstituteOnBench;
                    case 2:
                        return AppearenceType.SubstituteCameInto;
                    case 3:
                        return AppearenceType.Starter;
                    default:
                        return AppearenceType.Unknown;
                }
            }
            set
            {
                // Unknown writes nothing and leaves the byte as it was; 0 to 3 mean the same as
                // sbyte or byte, so the getter reads back what was set.
                if (value == AppearenceType.FirstTeam)
                    NUManager.WriteSByte(0x00, MemHelper.offsetMemory((offset + 0x13)));
                else if (value == AppearenceType.SubstituteOnBench)
                    NUManager.WriteSByte(0x01, MemHelper.offsetMemory((offset + 0x13)));
                else if (value == AppearenceType.SubstituteCameInto)
                    NUManager.WriteSByte(0x02, MemHelper.offsetMemory((offset + 0x13)));
                else if (value == AppearenceType.Starter)
                    NUManager.WriteSByte(0x03, MemHelper.offsetMemory((offset + 0x13)));
            }
        }

        public sbyte Percentage
        {
            // Stored as a signed byte, so only -128 to 127 fit.
            get { return NUManager.ReadSByte(MemHelper.offsetMemory((offset + 0x14))); }
            set { NUManager.WriteSByte(value, MemHelper.offsetMemory((offset + 0x14))); }
        }

        public string ToStringDescription()
        {
            var ct = ClauseType;
            var p = Player;
            // The short forms are returned here only for a player found in the list. One not found
            // (null) or the Game.NullPlayer placeholder falls through to the raw dump.
            if (p != null && p != Game.NullPlayer)
            {
                if (ct == ClauseType.PlayerReservesFromPlayingForFirstTeam)
                {
                    return p + ", Club: " + Club.idString + ", Appearence type: " + AppearenceType + ", Needed value: " + NeededValue + ", Actual value: " + ActualValue;
                }
                if (ct == ClauseType.PlayerHoldersPercentage)
                {
                    return p + ", Club: " + Club.idString + ", Appearence type: " + AppearenceType + ", Percentage: " + Percentage;
                }
            }
            // The fallback ignores the clause type and decodes both slot meanings, so for any type
            // one of Club1/Club2 and one of Value1/Value2 is not meaningful.
            var c1 = GManager.MyData.getClub(NUManager.ReadUInt(MemHelper.offsetMemory((offset + 0x04))));
            var c2 = GManager.MyData.getClub(NUManager.ReadUInt(MemHelper.offsetMemory((offset + 0x08))));
            var v1 = MathHelper.CurrencyToValue(NUManager.ReadInt(MemHelper.offsetMemory((offset + 0x08))), false);
            var v2 = MathHelper.CurrencyToValue(NUManager.ReadInt(MemHelper.offsetMemory((offset + 0x0C))), false);
            // Value at the end goes through the type-aware property: for Win or Draw it rereads
            // 0x08 with true, otherwise it repeats Value2.
            return "Flag: " + flag.ToString("X") + ", Clause type: " + ct.ToString() + ", Player: " + PlayerUID +
                   ",Club1: " + c1.idString + ", Club2: " + c2.idString + ", Value1: " + v1 +
                   ", Value2: " + v2 + ", Percentage: " + Percentage + ", Needed value: " + NeededValue + ", Actual value: " + ActualValue + ", Value: " + Value;

        }

        public override string ToString()
        {
            // Unlike ToStringDescription, the short forms here depend on the type alone, so an
            // unmatched player prints as empty text and the placeholder prints as
            // Game.NullPlayer's own text.
            var ct = ClauseType;
            if (ct == ClauseType.PlayerReservesFromPlayingForFirstTeam)
                return Player + ", Club: " + Club.idString + ", Appearence type: " + AppearenceType + ", Needed value: " + NeededValue + ", Actual value: " + ActualValue;
            else if (ct == ClauseType.PlayerHoldersPercentage)
                return Player + ", Club: " + Club.idString + ", Appearence type: " + AppearenceType + ", Percentage: " + Percentage;
            else
            {
                Club c1 = GManager.MyData.getClub(NUManager.ReadUInt(MemHelper.offsetMemory((offset + 0x04)))), c2 = GManager.MyData.getClub(NUManager.ReadUInt(MemHelper.offsetMemory((offset + 0x08))));
                int v1 = MathHelper.CurrencyToValue(NUManager.ReadInt(MemHelper.offsetMemory((offset + 0x08))), false), v2 = MathHelper.CurrencyToValue(NUManager.ReadInt(MemHelper.offsetMemory((offset + 0x0C))), false);
                // Prints the resolved Player rather than the raw PlayerUID used by
                // ToStringDescription.
                return "Flag: " + flag.ToString("X") + ", Player: " + Player + ", Club1: " + c1.idString + ", Club2: " + c2.idString +
                       ", Value1: " + v1 + ", Value2: " + v2 + ", Percentage: " + Percentage + ", Needed value: " + NeededValue + ", Actual value: " + ActualValue + ", Value: " + Value;
            }
        }
    }
}
