/*
 * Wraps records in the game's memory, given by a base address, as typed properties that read and
 * write the fields directly, so no value is cached. Retire turns the identifier stored at the
 * record's start into a Person by checking several lookups in turn. Sponsor reads and writes its
 * type, end date and value at offsets from SponsorOffsets.
 */
using System;
using System.Collections.Generic;
using Field = FMRTE_Framework.Offsets.SponsorOffsets;


namespace FMRTE_Framework.GameObjects
{
    internal sealed class Retire : BaseObject
    {
        public Retire(uint address) : base(address) { }

        /// <summary>
        /// The lookups run in a fixed order: an identifier threshold, the player index, a search of
        /// the staff list and finally a search of the player list.
        /// </summary>
        public Person Person
        {
            get
            {
                int sid = PlayerSID;
                Staff staff;
                uint uid;

                // Any identifier below SendInfo.FullnameStart resolves to the shared referee
                // object, with no list lookup.
                if (sid < SendInfo.FullnameStart)
                {
                    return Staff.Referee;
                }
                else if (Manager.Player.InternalIndex.TryGetValue(sid, out uid))
                {
                    return Manager.Player.From(uid);
                }
                else if ((staff = Manager.Staff.List.Find(s => s.SID == sid)) != null)
                {
                    return staff;
                }
                else
                {
                    // This last search returns null when no player has the identifier, so Person
                    // and Player can be null.
                    return Manager.Player.List.Find(player => player.SID == sid);
                }
            }
            set
            {
                throw new Exception("Can not set Referee.Person");
            }
        }

        /// <summary>
        /// The retiring person when that person is a player; null otherwise.
        /// </summary>
        public Player Player
        {
            get { return Person as Player; }
        }

        /// <summary>
        /// The identifier is the first int of the record, at offset zero from BaseAddress.
        /// </summary>
        public int PlayerSID
        {
            get { return Memory.ReadInt(BaseAddress); }
            set { Memory.WriteInt(value, BaseAddress); }
        }

        public DateTime Date
        {
            get { return Memory.ReadDate(BaseAddress + (uint)Offset.Date, Game.Type == FMGame.FM07); }
            set { Memory.WriteDate(value, BaseAddress + (uint)Offset.Date); }
        }

        public DateTime StartDate
        {
            get { return Memory.ReadDate(BaseAddress + (uint)Offset.StartDate, Game.Type == FMGame.FM07); }
            set { Memory.WriteDate(value, BaseAddress + (uint)Offset.StartDate); }
        }

        /// <summary>
        /// A retirement record's dates (README, "Tables without values").
        /// </summary>
        private static class Offset
        {
            /// <summary>
            /// Being static, these offsets are shared by every Retire and are added to each
            /// record's BaseAddress.
            /// </summary>
            public static int Date, StartDate;
        }
    }


    internal sealed class Sponsor : BaseObject
    {
        public Sponsor(uint address) : base(address) { }

        public SponsorType Type
        {
            get { return (SponsorType)Memory.ReadByte(BaseAddress + Field.SponsorType); }
            set { Memory.WriteByte((byte)value, BaseAddress + Field.SponsorType); }
        }

        public DateTime EndDate
        {
            get { return Memory.ReadDate(BaseAddress + Field.SponsorEndDate, Game.Type == FMGame.FM07); }
            set { Memory.WriteDate(value, BaseAddress + Field.SponsorEndDate); }
        }

        public int Value
        {
            // Both the read and the write pass the value through Converter.ToClubCash with the
            // same game check.
            get { return Converter.ToClubCash(Memory.ReadUInt(BaseAddress + Field.SponsorValue), Game.Type != FMGame.FM08); }
            set { Memory.WriteUInt(Converter.ToClubCash(value, Game.Type != FMGame.FM08), BaseAddress + Field.SponsorValue); }
        }
    }
}
