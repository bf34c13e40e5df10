/*
 * Wraps records in the game's memory as objects whose properties read and write fields at fixed
 * offsets from a record address, passing each offset through Translator.TranslateAddress before
 * Reader touches it. A Group finds its Standing records and returns them sorted by position. On
 * x64 those records sit inline at 40-byte steps; otherwise they are reached through a table of
 * pointers at 20-byte steps. PrizeMoney masks its amount with XOR while the MoneyScale patch is
 * active. LocalRegion reaches its nation and its languages through stored pointers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FMRTE_Framework.Converters;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    internal sealed class PrizeMoney : BaseObject
    {
        public PrizeMoney(uint address, int position)
            : base(address)
        {
            Position = position;
        }

        public int Position { get; private set; }

        public int Prize
        {
            get
            {
                // The mask applies only while MoneyScale is active, and the setter applies the
                // same XOR, which undoes itself. For example, 5 is stored as 0x01111114 and reads
                // back as 5.
                return Reader.ReadInt(Translator.TranslateAddress((uint) (Address + 0x14))) ^ (Memory.Game.HasPatch(FMRTEPatch.MoneyScale) ? 0x01111111 : 0);
            }

            set
            {
                Reader.WriteInt((value ^ (Memory.Game.HasPatch(FMRTEPatch.MoneyScale) ? 0x01111111 : 0)), Translator.TranslateAddress((uint) (Address + 0x14)));
            }
        }
    }

    internal sealed class Standing : BaseObject
    {
        public Standing(uint address)
            : base(address)
        {
        }

        public byte Position
        {
            get
            {
                // The stored byte counts from 0, so a stored 0 reads as position 1. The cast
                // wraps, so a stored 255 reads as 0.
                return (byte) (Reader.ReadByte(Translator.TranslateAddress(Address + 2)) + 1 /*Position 0-Based*/);
            }
            //No SET Prop
        }

        public uint TeamAddress
        {
            get { return Reader.ReadUInt(Translator.TranslateAddress(Address + 4)); }
            // The cast keeps the bits as they are, so an address above int.MaxValue reads back
            // unchanged through ReadUInt.
            set { Reader.WriteInt((int)value, Translator.TranslateAddress(Address + 4)); }
        }

        public Team Team
        {
            get
            {
                var p = TeamAddress;
                // Each access builds a new wrapper over the pointer as it is now, so a write to
                // TeamAddress shows on the next read.
                return new Team(p);
            }
            set { TeamAddress = value.Address; }
        }

        public string TeamName
        {
            // Reads the team pointer and builds a Team on every call.
            get { return Team.ToString(); }
        }

        public byte GamesPlayed
        {
            get
            {
                return (byte) (Reader.ReadByte(Translator.TranslateAddress(Address + 8)));
            }
            set { Reader.WriteByte(value, Translator.TranslateAddress(Address + 8)); }
        }

        public byte Wins
        {
            get
            {
                return (byte) (Reader.ReadByte(Translator.TranslateAddress(Address + 9)));
            }
            set { Reader.WriteByte(value, Translator.TranslateAddress(Address + 9)); }
        }

        public byte Draws
        {
            get
            {
                return (byte) (Reader.ReadByte(Translator.TranslateAddress(Address + 10)));
            }
            set { Reader.WriteByte(value, Translator.TranslateAddress(Address + 10)); }
        }

        public byte Lost
        {
            get
            {
                return (byte) (Reader.ReadByte(Translator.TranslateAddress(Address + 11)));
            }
            set { Reader.WriteByte(value, Translator.TranslateAddress(Address + 11)); }
        }

        public byte GoalsScored
        {
            get
            {
                return (byte) (Reader.ReadByte(Translator.TranslateAddress(Address + 12)));
            }
            set { Reader.WriteByte(value, Translator.TranslateAddress(Address + 12)); }
        }

        public byte GoalsAllowed
        {
            get
            {
                return (byte) (Reader.ReadByte(Translator.TranslateAddress(Address + 13)));
            }
            set { Reader.WriteByte(value, Translator.TranslateAddress(Address + 13)); }
        }

        public short TotalPts
        {
            get
            {
                // Unlike the single-byte counters at offsets 8 to 13, this field is two bytes wide
                // at offset 18. Offsets 14 to 17 are not read here.
                return (short) Reader.ReadShort(Translator.TranslateAddress(Address + 18));
            }
            set { Reader.WriteShort(value, Translator.TranslateAddress(Address + 18)); }
        }

        /// <summary>
        /// With 8 teams, a position of 9 or more marks the record as fake. Group.Standings uses
        /// this check to reject a whole table.
        /// </summary>
        public bool IsFakeObject(int groupStandingsToCompare)
        {
            var p = Position;
            if (p > groupStandingsToCompare) return true;
            return false;
        }
    }

    internal sealed class Group : BaseObject
    {
        /// <summary>
        /// 255 means no count was supplied, so NumberOfTeams reads the byte 4 bytes before the
        /// record instead. Passing 255 to the constructor has the same effect.
        /// </summary>
        private byte _numberOfTeams = 255;
        public Group(uint address, byte numTeams)
            : base(address)
        {
            _numberOfTeams = numTeams;
        }

        public byte NumberOfTeams
        {
            get { return _numberOfTeams == 255 ? Reader.ReadByte(Translator.TranslateAddress(Address - 4)) : _numberOfTeams; }
        }

        /// <summary>
        /// The record holds a pointer to the group's name at LeagueOffsets.GroupName.
        /// </summary>
        public string Name
        {
            get { return Reader.ReadString(Translator.TranslateAddress(Address + (uint)LeagueOffsets.GroupName), true); }
        }

        public List<Standing> Standings
        {
            get
            {
                // Get team standing addresses
                var num = NumberOfTeams;
                // A count of 0 returns an empty list before any record is read.
                if (num == 0) return new List<Standing>();
                var standings = new List<Standing>(NumberOfTeams);
                for (var index = 0; index < NumberOfTeams; index++)
                {
                    // For index 2, x64 uses Address + 80 directly. Otherwise the address is the
                    // pointer stored at Address + 40.
                    var addr = Memory.Game.IsX64
                        ? (uint) (Address + ((index) * 40))
                        : Reader.ReadUInt(Translator.TranslateAddress(Address + ((index) * 20)));
                    var des = new Standing(addr);
                    // A single fake entry discards the whole table, so callers get either every
                    // standing or none.
                    if (des.IsFakeObject(num)) return new List<Standing>();
                    standings.Add(des);
                }

                // The result is ordered by rank rather than by memory order.
                return standings.OrderBy(s => s.Position).ToList();

            }
        }

    }

    internal sealed class LocalRegion : BaseObject
    {
        /// <summary>
        /// Stands for "no localregion": the record at address 0.
        /// </summary>
        public static readonly LocalRegion Default = new LocalRegion(0);

        public LocalRegion(int address) : this((uint)address) { }

        public LocalRegion(uint address)
            : base(address)
        {
        }

        internal override bool IsFakeObject()
        {
            var id = ID;
            var id2 = ID2;
            var id1 = RowID;
            // All three conditions must hold: a positive ID, RowID equal to ID2, and an empty or
            // null name.
            return id > 0 && id1 == id2 && string.IsNullOrEmpty(Name) ? true : false;
        }

        public override int ID
        {
            get { return Reader.ReadInt(Translator.TranslateAddress(Address + 4)); }
        }

        public int ID2
        {
            get { return Reader.ReadInt(Translator.TranslateAddress(Address + 12)); }
        }

        public int RowID
        {
            get
            {
                return Reader.ReadInt(Translator.TranslateAddress(Address));
            }
        }

        public string Name
        {
            get { return Reader.ReadString(Translator.TranslateAddress(Address + 32), true); }
        }

        public string SearchableNames
        {
            get
            {
                // The stripped name is computed once and reused. An empty name fails the check, so
                // it is recomputed on each call.
                if (string.IsNullOrEmpty(_searchableNames))
                {
                    _searchableNames = Name;
                    _searchableNames = _searchableNames.RemoveDiacritics();
                }
                return _searchableNames;
            }
        }

        public int Population
        {
            get { return Reader.ReadInt(Translator.TranslateAddress(Address + 36)); }
            set { Reader.WriteInt(value, Translator.TranslateAddress(Address + 36)); }
        }

        public List<Language> Languages
        {
            get
            {
                // The pointer at +20 leads to an array of 4-byte language pointers, and the count
                // byte at +24 gives its length.
                var addr = Reader.ReadUInt(Translator.TranslateAddress(Address + 20));
                var numLanguages = Reader.ReadByte(Translator.TranslateAddress(Address + 20 + 4));
                var languages = new List<Language>();
                // A count of 10 or more is treated as invalid and yields an empty list. A count of
                // 3 reads the pointers at addr, addr + 4 and addr + 8.
                if (numLanguages < 10)
                {
                    for (var i = 0; i < numLanguages; i++)
                    {
                        var linkAddr = addr + (4 * i);
                        languages.Add(new Language(Reader.ReadUInt(Translator.TranslateAddress(linkAddr))));

                    }
                }
                return languages;
            }
        }

        public Language Language
        {
            // Null when the region has no languages or the count was rejected.
            get { return Languages.FirstOrDefault(); }
            set
            {
                // Only the first language slot is overwritten, and the count is left unchanged.
                // A null language and addresses of 10000 or below are ignored.
                if (value == null || value.Address <= 10000) return;

                var addr = Reader.ReadUInt(Translator.TranslateAddress(Address + 20));
                var numLanguages = Reader.ReadByte(Translator.TranslateAddress(Address + 20 + 4));
                if (numLanguages < 10)
                {
                    Reader.WriteInt((int)value.Address, Translator.TranslateAddress(addr));
                }
            }
        }

        public Nation Nation
        {
            get
            {
                var addr = Reader.ReadUInt(Translator.TranslateAddress(Address + 16));
                // The wrapper is built over whatever pointer is stored, including 0.
                return new Nation(addr);
            }
            set
            {
                // Assigning null leaves the stored nation untouched.
                if (value != null)
                    Reader.WriteInt((int)value.Address, Translator.TranslateAddress(Address + 16));
            }
        }

        public override string ToString()
        {
            // Returns the name read from memory, so display and search text follow the game's
            // current value.
            return Name;
        }

    }
}
