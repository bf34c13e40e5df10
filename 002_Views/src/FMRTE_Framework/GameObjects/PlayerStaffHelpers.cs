using System;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework
{
    /// <summary>
    /// A player-staff record's fields, counted from its start: its player part lies StaffOffset
    /// into it and keeps the player fields where PlayerOffsets places them (README, "Tables
    /// without values", for the fields without a value in the project).
    /// </summary>
    internal static partial class FM
    {
        public static int StaffOffset;
        public static int StaffLocalNumber;
        public static int StaffPersonality;
        public static int RolesBegin;
        public static int CurrentSalary;
        public static int ManagerObject;
        public static int AssManagerObject;

        public static int Value { get { return StaffOffset + PlayerOffsets.Value; } }
        public static int AskValue { get { return StaffOffset + PlayerOffsets.AskValue; } }
        public static int MatchSharpness { get { return StaffOffset + PlayerOffsets.Fitness; } }
        public static int Condition { get { return StaffOffset + PlayerOffsets.Condition; } }
        public static int Jadedness { get { return StaffOffset + PlayerOffsets.Jadeness; } }
        public static int Height { get { return StaffOffset + PlayerOffsets.Height; } }
        public static int Weight { get { return StaffOffset + PlayerOffsets.Weight; } }
        public static int Morale { get { return StaffOffset + PlayerOffsets.Morale; } }
        public static int WorldReputation { get { return StaffOffset + PlayerOffsets.WorldReputation; } }
        public static int CurrentReputation { get { return StaffOffset + PlayerOffsets.CurrentReputation; } }
        public static int HomeReputation { get { return StaffOffset + PlayerOffsets.HomeReputation; } }
        public static int PreferedMoves { get { return StaffOffset + PlayerOffsets.PreferedMoves; } }
        public static int JoinedCountry { get { return StaffOffset + PlayerOffsets.DateJoinedCountry; } }
        public static int JoinedClubDate { get { return StaffOffset + PlayerOffsets.DateJoinedClub; } }
        public static int ClubTeamNumber { get { return StaffOffset + PlayerOffsets.TeamAddress; } }
        public static int InjuryNumber { get { return StaffOffset + PlayerOffsets.InjuryAddress; } }
    }
}

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// A player-staff record read and written by address, over ProcessManager.
    /// </summary>
    internal static class PO
    {
        public static uint Address(long address) { return (uint)address; }

        /// <summary>
        /// Names the staff member a club's staff relation is for.
        /// </summary>
        public static void Number(Relation relation, uint number) { relation.ObjectAddress = number; }

        public static short Int16(uint address) { return ProcessManager.ReadInt16(address); }
        public static void S16(short value, uint address) { ProcessManager.WriteInt16(value, address); }
        public static int Int32(uint address) { return ProcessManager.ReadInt32(address); }
        public static void S32(int value, uint address) { ProcessManager.WriteInt32(value, address); }
        public static long Int64(uint address) { return ProcessManager.ReadInt64(address); }
        public static void Int64(long value, uint address) { ProcessManager.WriteInt64(value, address); }
        public static byte U8(uint address) { return ProcessManager.ReadByte(address); }
        public static void U8(byte value, uint address) { ProcessManager.WriteByte(value, address); }
        public static void U8(Relation relation, byte value) { relation.Value = value; }
        public static sbyte S8(uint address) { return ProcessManager.ReadSByte(address); }
        public static void S8(uint address, sbyte value) { ProcessManager.WriteSByte(value, address); }
        public static DateTime Datum(uint address, bool flag) { return ProcessManager.ReadDateTime(address); }
        public static void Datum(DateTime value, uint address) { ProcessManager.WriteDateTime(value, address); }

        /// <summary>
        /// The address stored at address.
        /// </summary>
        public static uint AddressAt(uint address) { return (uint)ProcessManager.ReadInt32(address); }
        public static int PlayerNumber(uint address) { return ProcessManager.ReadInt32(address); }
        public static void PlayerNumber(uint value, uint address) { ProcessManager.WriteInt32((int)value, address); }

        public static uint StaffLocalNumber(PlayerStaff person) { return (uint)ProcessManager.ReadInt32(person._actualAddress + FM.StaffLocalNumber); }
        public static StaffRecord StaffNumber(uint address) { return new StaffRecord(address); }
        public static uint ManagerObject(PlayerStaff person) { return (uint)ProcessManager.ReadInt32(person._actualAddress + FM.ManagerObject); }
        public static uint AssManagerObject(PlayerStaff person) { return (uint)ProcessManager.ReadInt32(person._actualAddress + FM.AssManagerObject); }
        public static short Day(PlayerStaff person) { return (short)person.Born.Day; }
        public static short Year(PlayerStaff person) { return (short)person.Born.Year; }

        internal sealed class StaffRecord
        {
            private readonly uint address;

            public StaffRecord(uint address)
            {
                this.address = address;
            }

            public int Number
            {
                get { return ProcessManager.ReadInt32(address); }
            }
        }
    }

    /// <summary>
    /// A player-staff's staff side: its attribute groups, and the values its star levels add up.
    /// The coaching values come from the coaching attributes and the three skills from the mental
    /// ones, as the staff star levels take them.
    /// </summary>
    internal static class PSOF
    {
        public static uint StaffType(PlayerStaff person) { return person._actualAddress; }

        public static ChairmanAttributes ChairmanAttributes(Staff staff) { return staff.ChairmanAttributes; }
        public static CoachingAttributes CoachingAttributes(Staff staff) { return staff.CoachingAttributes; }
        public static StaffMentalAttributes MentalAttributes(Staff staff) { return staff.StaffMentalAttributes; }
        public static PersonalityAttributes StaffPersonality(Staff staff) { return staff.StaffPersonality; }
        public static NonTacticalAttributes NonTacticalAttributes(Staff staff) { return staff.NonTacticalAttributes; }
        public static RolesAttributes RolesAttributes(Staff staff) { return staff.RolesAttributes; }
        public static TacticalAttributes TacticalAttributes(Staff staff) { return staff.TacticalAttributes; }

        public static StaffMentalAttributes Skills(PlayerStaff person) { return person.StaffMentalAttributes; }
        public static int GetMS(StaffMentalAttributes skills) { return skills.Motivating; }
        public static int GetNTS(StaffMentalAttributes skills) { return skills.Determination; }
        public static int GetCS(StaffMentalAttributes skills) { return skills.Discipline; }

        public static CoachingAttributes RolesA(PlayerStaff person) { return person.CoachingAttributes; }
        public static int Adv(CoachingAttributes coaching) { return coaching.Fitness; }
        public static int GK(CoachingAttributes coaching) { return coaching.Goalkeepers; }
        public static int Tact(CoachingAttributes coaching) { return coaching.Tactical; }
        public static int BC(CoachingAttributes coaching) { return coaching.Technical; }
        public static int Cond(CoachingAttributes coaching) { return coaching.Mental; }
        public static int Def(CoachingAttributes coaching) { return coaching.Defending; }
        public static int Att(CoachingAttributes coaching) { return coaching.Attacking; }
    }
}
