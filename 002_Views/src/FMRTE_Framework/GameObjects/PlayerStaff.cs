/*
 * Presents a staff member who also has a player profile as a Player, with each property combining
 * _actualAddress and an FM offset and passing the result to PO helpers to get or set one value.
 * The constructor keeps the raw record start in _actualAddress and gives the base class that start
 * plus FM.StaffOffset as the profile address. It then builds the Staff object that the attribute
 * properties pass to PSOF. Several accessors return 0 or a fixed date, or ignore writes, when
 * their FM offset is not set. The star ratings turn role and skill values from PSOF into a score
 * and map it onto 0 to 6 with one shared ladder of thresholds.
 */
namespace FMRTE_Framework.GameObjects
{
    #region Class Description
    //<summary>
    //<para>This class is a subclass of Player and defines all attributes specific to a Player Staff</para>
    //</summary>
    #endregion Class Description
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using FMRTE_Framework.Offsets;

    #region Class Declaration
    //<summary>
    //<description>PlayerStaff Class</description>
    //</summary>
    #endregion Class Declaration
    sealed class PlayerStaff : Player
    {
        /// <summary>
        /// Starts as Staff.Scout and is replaced in the constructor. The attribute properties pass
        /// this object to PSOF, not this instance, and StaffPersonality and RolesAttributes add
        /// their offsets to its _profileAddress.
        /// </summary>
        Staff staffObject = Staff.Scout;

        /// <summary>
        /// Start of the player-staff record.
        /// </summary>
        internal uint _actualAddress;

        /// <summary>
        /// The base receives address plus FM.StaffOffset, while _actualAddress keeps the unshifted
        /// address, so most accessors below add their FM offsets to the raw record start.
        /// </summary>
        public PlayerStaff(UInt32 address)
            : base((UInt32)(address + FM.StaffOffset))
        {
            _profileAddress = (UInt32)(address + FM.StaffOffset);
            _actualAddress = address;
            // Runs last because PSOF.StaffType receives this, so both addresses are already set
            // when it is called.
            staffObject = new Staff(PSOF.StaffType(this));
        }

        /// <summary>
        /// Only casts to UInt32 and defers to the other constructor, so both overloads build the
        /// same object.
        /// </summary>
        public PlayerStaff(int address)
            : this((UInt32)address)
        {
        }

        /// <summary>
        /// How far into a player-staff record lies the address the game knows the person by.
        /// </summary>
        /// <summary>
        /// Whether the person is the club's manager or its assistant manager.
        /// </summary>
        public bool ManagerObject
        {
            // True when PO.ManagerObject(this) is non-zero. The Number accessors also read and
            // write through that same value.
            get { return PO.ManagerObject(this) != 0; }
        }

        public bool AssManagerObject
        {
            get { return PO.AssManagerObject(this) != 0; }
        }

        /// <summary>
        /// Static, so callers can get PlayerStaffOffsets.AddressUsedInGame without an instance. It
        /// returns that value unchanged.
        /// </summary>
        internal static int playerStaffValueOffset
        {
            get { return PlayerStaffOffsets.AddressUsedInGame; }
        }

        #region Private Function
        /// <summary>
        /// Looks at the dates only when the base check already reports the record as unused. A day
        /// of 5 with a year of 1998 gives false, and a day of 10 with a year of 1998 gives true
        /// because 10 &lt;= 1998.
        /// </summary>
        internal override bool isUnused()
        {
            if (base.isUnused())
            {
                short day = PO.Day(this);
                short year = PO.Year(this);
                if (day >= 3 && day <= 7 &&
                    year >= 1996 && year <= 2000)
                    return false;
                return day <= year;
            }
            return false;
        }
        #endregion

        #region PlayerStaff
        //<summary>
        //<para>Determines if a StaffMember is a playerstaff</para>
        //<returns>true if playerstaff else false</returns>
        //</summary>
        public override bool IsPlayer
        {
            get
            {
                // Compares the Int32 stored at the shifted profile start with the Number that
                // PO.StaffNumber returns for this staff member's local number. The person counts
                // as a player only when the two match.
                int number = PO.Int32(PO.Address(_actualAddress + FM.StaffOffset));
                if ((PO.StaffNumber(PO.StaffLocalNumber(this)).Number) == number)
                    return true;
                return false;
            }
        }

        public UInt32 StaffAddress
        {
            // Adds FM.StaffLocalNumber to the raw start, not to the shifted profile address.
            get { return (UInt32)(_actualAddress + FMRTE_Framework.FM.StaffLocalNumber); }
        }

        public override UInt32 InjuryAddress
        {
            get
            {
                // Resolves the value stored in the injury slot through PO.AddressAt, instead of
                // returning the slot's own location.
                return PO.AddressAt(PO.Address(_actualAddress + FM.InjuryNumber));
            }
        }

        public override DateTime JoinedCountry
        {
            get
            {
                // When no positive offset is configured, the getter returns a fixed date and the
                // setter discards the value.
                if (FM.JoinedCountry <= 0)
                    return new DateTime(2003, 1, 2);
                return PO.Datum(PO.Address(_actualAddress + FM.JoinedCountry), false);
            }
            set
            {
                if (FM.JoinedCountry > 0)
                    PO.Datum(value, PO.Address(_actualAddress + FM.JoinedCountry));
            }
        }

        public override DateTime JoinedClubDate
        {
            get
            {
                // Follows the same rule as JoinedCountry: with no positive offset the getter
                // returns a fixed date and writes are dropped.
                if (FM.JoinedClubDate <= 0)
                    return new DateTime(2003, 1, 2);
                return PO.Datum(PO.Address(_actualAddress + FM.JoinedClubDate), false);
            }
            set
            {
                if (FM.JoinedClubDate > 0)
                    PO.Datum(value, PO.Address(_actualAddress + FM.JoinedClubDate));
            }
        }


        public override bool DeclaredForNation
        {
            get
            {
                // Always reports false, and the setter ignores any value.
                return false;
            }
            set { }
        }

        public override SByte Number
        {
            get
            {
                // Returns 0 when the local number is 0. Otherwise it tries the club staff
                // relations first, then the manager slot, then the assistant slot.
                UInt32 offset = PO.StaffLocalNumber(this);
                if (offset > 0)
                {
                    if (this.Club != null && this.Club.NumberOfStaff > 0)
                    {
                        // The first relation whose staff object has the same local number supplies
                        // the value, cast from StaffRelationship to SByte.
                        foreach (Relation r in this.Club.Staff)
                        {
                            if (r != null && r.StaffObject != null && r.StaffObject.StaffLocalNumber == offset)
                            {
                                return (SByte)(r.StaffRelationship);
                            }
                        }
                    }
                    // The manager slot is used only if its PO.PlayerNumber is positive. The
                    // assistant slot is checked only when the manager slot was not used.
                    if (this.ManagerObject && PO.PlayerNumber(PO.ManagerObject(this)) > 0)
                    {
                        return PO.S8(PO.ManagerObject(this));
                    }
                    else if (this.AssManagerObject && PO.PlayerNumber(PO.AssManagerObject(this)) > 0)
                    {
                        return PO.S8(PO.AssManagerObject(this));
                    }
                }
                return 0;
            }
            set
            {
                // Unlike the getter, the setter writes every matching place rather than stopping
                // at the first one.
                UInt32 num = PO.StaffLocalNumber(this);
                if (num > 0)
                {
                    // These are two separate ifs, so a person flagged as both manager and
                    // assistant gets both slots updated.
                    if (this.ManagerObject && PO.PlayerNumber(PO.ManagerObject(this)) > 0)
                    {
                        PO.S8(PO.ManagerObject(this), (sbyte)value);
                    }
                    if (this.AssManagerObject && PO.PlayerNumber(PO.AssManagerObject(this)) > 0)
                    {
                        PO.S8(PO.AssManagerObject(this), (sbyte)value);
                    }
                    if (Club != null && Club.NumberOfStaff > 0)
                    {
                        // Club.Staff.Find returns the first relation whose staff object carries
                        // this local number, or null when none does.
                        Relation r = Club.Staff.Find(a => a.StaffObject != null && a.StaffObject.StaffLocalNumber == num);
                        if (r != null)
                        {
                            PO.U8(r, (byte)value);
                        }
                        else
                        {
                            // When no relation matches, the first relation with no staff object is
                            // taken over for this person.
                            r = Club.Staff.Find(
                                delegate(Relation r1)
                                {
                                    if (r1.StaffObject == null)
                                        return true;
                                    return false;
                                });
                            if (r != null && num > 0)
                            {
                                // Stores the local number in the claimed relation before writing
                                // the value, so the getter can find it by StaffLocalNumber
                                // afterwards.
                                PO.Number(r, num);
                                PO.U8(r, (byte)value);
                            }
                        }
                    }
                }
            }
        }


        public override Int64 PreferedMoves
        {
            get
            {
                // A zero offset makes the getter return 0. The setter writes only when the offset
                // is positive.
                if (FM.PreferedMoves == 0)
                    return 0;
                return PO.Int64(PO.Address(_actualAddress + FM.PreferedMoves));
            }
            set
            {
                if (FM.PreferedMoves > 0)
                    PO.Int64(value, PO.Address(_actualAddress + FM.PreferedMoves));
            }
        }

        public override UInt32 TeamAddress
        {
            // Reads through PO.AddressAt but writes through PO.PlayerNumber, both at the same
            // club-team slot.
            get { return PO.AddressAt(PO.Address(_actualAddress + FM.ClubTeamNumber)); }
            set { PO.PlayerNumber(value, PO.Address(_actualAddress + FM.ClubTeamNumber)); }
        }

        [ReadOnly(true)]
        [ShowInGUI(false)]
        public override UInt32 NationalTeamAddress
        {
            // Uses the slot four bytes before the club-team slot, and is marked read-only and
            // hidden from the GUI.
            get { return PO.AddressAt(PO.Address(_actualAddress + FM.ClubTeamNumber - 0x04)); }
            set { PO.PlayerNumber(value, PO.Address(_actualAddress + FM.ClubTeamNumber - 0x04)); }
        }

        #endregion PlayerStaff

        #region Misc

        protected Int32 CurrentSalary
        {
            // Protected, so only derived code can use it. It reads with PO.Int32 and writes with
            // PO.S32 at the same offset.
            get { return PO.Int32(PO.Address(_actualAddress + FM.CurrentSalary)); }
            set { PO.S32(value, PO.Address(_actualAddress + FM.CurrentSalary)); }
        }

        public override Int32 Value
        {
            get
            {
                // The getter reads through ValueConverter.FromGameValue and the setter writes through
                // ValueConverter.ToGameValue, both with false. Change them together.
                if (FM.Value == 0)
                    return 0;
                return ValueConverter.FromGameValue(PO.Int32(PO.Address(_actualAddress + FM.Value)), false);
            }
            set
            {
                // A zero FM.Value turns the write into a no-op, which matches the getter returning
                // 0 in that case.
                if (FM.Value != 0)
                    PO.S32(ValueConverter.ToGameValue(value, false), PO.Address(_actualAddress + FM.Value));
            }
        }

        public override Int32 AskValue
        {
            get
            {
                // Same pairing of FromGameValue and ToGameValue as Value.
                if (FM.AskValue == 0)
                    return 0;
                return ValueConverter.FromGameValue(PO.Int32(PO.Address(_actualAddress + FM.AskValue)), false);
            }
            set
            {
                // Follows the same zero-offset guard as Value.
                if (FM.AskValue != 0)
                    PO.S32(ValueConverter.ToGameValue(value, false), PO.Address(_actualAddress + FM.AskValue));
            }
        }

        /// <summary>
        /// MatchSharpness through HomeReputation each read and write one 16-bit value at their own
        /// FM offset, except Morale, which uses a byte. None of them guard against an unset offset.
        /// </summary>
        public override short MatchSharpness
        {
            get { return PO.Int16(PO.Address(_actualAddress + FM.MatchSharpness)); }
            set { PO.S16(value, PO.Address(_actualAddress + FM.MatchSharpness)); }
        }

        public override short Condition
        {
            get { return PO.Int16(PO.Address(_actualAddress + FM.Condition)); }
            set { PO.S16(value, PO.Address(_actualAddress + FM.Condition)); }
        }

        public override short Jadedness
        {
            get { return PO.Int16(PO.Address(_actualAddress + FM.Jadedness)); }
            set { PO.S16(value, PO.Address(_actualAddress + FM.Jadedness)); }
        }

        public override short Height
        {
            get { return PO.Int16(PO.Address(_actualAddress + FM.Height)); }
            set { PO.S16(value, PO.Address(_actualAddress + FM.Height)); }
        }

        public override short Weight
        {
            get { return PO.Int16(PO.Address(_actualAddress + FM.Weight)); }
            set { PO.S16(value, PO.Address(_actualAddress + FM.Weight)); }
        }

        public override Byte Morale
        {
            // A byte accessor, so values above 255 cannot be stored here.
            get { return PO.U8(PO.Address(_actualAddress + FM.Morale)); }
            set { PO.U8(value, PO.Address(_actualAddress + FM.Morale)); }
        }

        public override short WorldReputation
        {
            get { return PO.Int16(PO.Address(_actualAddress + FM.WorldReputation)); }
            set { PO.S16(value, PO.Address(_actualAddress + FM.WorldReputation)); }
        }

        public override short CurrentReputation
        {
            get { return PO.Int16(PO.Address(_actualAddress + FM.CurrentReputation)); }
            set { PO.S16(value, PO.Address(_actualAddress + FM.CurrentReputation)); }
        }

        public override short HomeReputation
        {
            get { return PO.Int16(PO.Address(_actualAddress + FM.HomeReputation)); }
            set { PO.S16(value, PO.Address(_actualAddress + FM.HomeReputation)); }
        }

        #endregion Misc

        #region StaffAttributes

        public ChairmanAttributes ChairmanAttributes
        {
            // ChairmanAttributes, CoachingAttributes, StaffMentalAttributes, NonTacticalAttributes
            // and TacticalAttributes come from PSOF with no offset check of their own.
            get { return PSOF.ChairmanAttributes(staffObject); }
        }

        public CoachingAttributes CoachingAttributes
        {
            get { return PSOF.CoachingAttributes(staffObject); }
        }

        public StaffMentalAttributes StaffMentalAttributes
        {
            get { return PSOF.MentalAttributes(staffObject); }
        }

        public PersonalityAttributes StaffPersonality
        {
            get
            {
                // With a positive FM.StaffPersonality the block starts at that offset from the
                // Staff object's profile address. Otherwise PSOF decides where it is.
                if (FM.StaffPersonality > 0)
                    return new PersonalityAttributes((UInt32)(staffObject._profileAddress + FM.StaffPersonality));

                return PSOF.StaffPersonality(staffObject);
            }
        }

        public NonTacticalAttributes NonTacticalAttributes
        {
            get { return PSOF.NonTacticalAttributes(staffObject); }
        }

        public RolesAttributes RolesAttributes
        {
            get
            {
                // With a positive FM.RolesBegin the roles block is found through the address
                // stored at that offset. Otherwise PSOF supplies it.
                if (FM.RolesBegin > 0)
                    return new RolesAttributes(PO.AddressAt(PO.Address(staffObject._profileAddress + FM.RolesBegin)));
                return PSOF.RolesAttributes(staffObject);
            }
        }

        public TacticalAttributes TacticalAttributes
        {
            get { return PSOF.TacticalAttributes(staffObject); }
        }

        public Byte Stars_Strength_Aerobics
        {
            get
            {
                // skills is the sum of the three PSOF.Skills groups. Every Stars property maps its
                // sum with the same ladder: below 85 gives 0, below 118 gives 1, below 155 gives
                // 2, below 193 gives 3, below 231 gives 4, below 268 gives 5, and anything else
                // gives 6. With Adv 15 and skills 50, the sum is 45 + 100 = 145, which gives 2
                // stars.
                Int32 skills = PSOF.GetMS(PSOF.Skills(this)) + PSOF.GetNTS(PSOF.Skills(this)) +
                               PSOF.GetCS(PSOF.Skills(this));
                Int32 sum = PSOF.Adv(PSOF.RolesA(this)) * 3 + skills * 2;
                return sum < 85 ? (Byte)0 : sum < 118 ? (Byte)1 : sum < 155 ? (Byte)2 :
                    sum < 193 ? (Byte)3 : sum < 231 ? (Byte)4 : sum < 268 ?
                    (Byte)5 : (Byte)6;
            }
        }

        public Byte Stars_Goalkeeper
        {
            get
            {
                Int32 skills = PSOF.GetMS(PSOF.Skills(this)) + PSOF.GetNTS(PSOF.Skills(this)) + PSOF.GetCS(PSOF.Skills(this));
                // Unlike most ratings, skills counts only once here. With GK 20 and skills 40, the
                // sum is 60 + 40 = 100, which gives 1 star.
                Int32 sum = PSOF.GK(PSOF.RolesA(this)) * 3 + skills;
                return sum < 85 ? (Byte)0 : sum < 118 ? (Byte)1 : sum < 155 ? (Byte)2 :
                    sum < 193 ? (Byte)3 : sum < 231 ? (Byte)4 : sum < 268 ?
                    (Byte)5 : (Byte)6;
            }
        }

        public Byte Stars_Tactics
        {
            get
            {
                Int32 skills = PSOF.GetMS(PSOF.Skills(this)) + PSOF.GetNTS(PSOF.Skills(this)) + PSOF.GetCS(PSOF.Skills(this));
                // Tact weighs three times and skills once. With Tact 30 and skills 100, the sum is
                // 190, which gives 3 stars.
                Int32 sum = PSOF.Tact(PSOF.RolesA(this)) * 3 + skills;
                return sum < 85 ? (Byte)0 : sum < 118 ? (Byte)1 : sum < 155 ? (Byte)2 :
                    sum < 193 ? (Byte)3 : sum < 231 ? (Byte)4 : sum < 268 ?
                    (Byte)5 : (Byte)6;
            }
        }

        public Byte Stars_Ball_Control
        {
            get
            {
                Int32 skills = PSOF.GetMS(PSOF.Skills(this)) + PSOF.GetNTS(PSOF.Skills(this)) + PSOF.GetCS(PSOF.Skills(this));
                // With BC 20, Cond 10 and skills 60, the sum is 60 + 20 + 120 = 200, which gives 4
                // stars.
                Int32 sum = PSOF.BC(PSOF.RolesA(this)) * 3 + PSOF.Cond(PSOF.RolesA(this)) * 2 + skills * 2;
                return sum < 85 ? (Byte)0 : sum < 118 ? (Byte)1 : sum < 155 ? (Byte)2 :
                    sum < 193 ? (Byte)3 : sum < 231 ? (Byte)4 : sum < 268 ?
                    (Byte)5 : (Byte)6;
            }
        }

        public Byte Stars_Defense
        {
            get
            {
                Int32 skills = PSOF.GetMS(PSOF.Skills(this)) + PSOF.GetNTS(PSOF.Skills(this)) + PSOF.GetCS(PSOF.Skills(this));
                // Tact and skills are added together before doubling. With Def 20, Tact 10 and
                // skills 50, the sum is 60 + 120 = 180, which gives 3 stars.
                Int32 sum = PSOF.Def(PSOF.RolesA(this)) * 3 + (PSOF.Tact(PSOF.RolesA(this)) + skills) * 2;
                return sum < 85 ? (Byte)0 : sum < 118 ? (Byte)1 : sum < 155 ? (Byte)2 :
                    sum < 193 ? (Byte)3 : sum < 231 ? (Byte)4 : sum < 268 ?
                    (Byte)5 : (Byte)6;
            }
        }

        public Byte Stars_Attack
        {
            get
            {
                Int32 skills = PSOF.GetMS(PSOF.Skills(this)) + PSOF.GetNTS(PSOF.Skills(this)) + PSOF.GetCS(PSOF.Skills(this));
                // Att weighs three times, while Tact and skills each weigh twice. Any change to
                // the thresholds has to be repeated in all seven ladders.
                Int32 sum = PSOF.Att(PSOF.RolesA(this)) * 3 + PSOF.Tact(PSOF.RolesA(this)) * 2 + skills * 2;
                return sum < 85 ? (Byte)0 : sum < 118 ? (Byte)1 : sum < 155 ? (Byte)2 :
                    sum < 193 ? (Byte)3 : sum < 231 ? (Byte)4 : sum < 268 ?
                    (Byte)5 : (Byte)6;
            }
        }

        public Byte Stars_Shooting
        {
            get
            {
                Int32 skills = PSOF.GetMS(PSOF.Skills(this)) + PSOF.GetNTS(PSOF.Skills(this)) + PSOF.GetCS(PSOF.Skills(this));
                // BC leads here at three times, with Att at two times. Att, Cond and BC are all
                // read from the same PSOF.RolesA(this) result.
                Int32 sum = PSOF.BC(PSOF.RolesA(this)) * 3 + PSOF.Att(PSOF.RolesA(this)) * 2 + skills * 2;
                return sum < 85 ? (Byte)0 : sum < 118 ? (Byte)1 : sum < 155 ? (Byte)2 :
                    sum < 193 ? (Byte)3 : sum < 231 ? (Byte)4 : sum < 268 ?
                    (Byte)5 : (Byte)6;
            }
        }

        public Byte Stars_Set_Pieces
        {
            get
            {
                Int32 skills = PSOF.GetMS(PSOF.Skills(this)) + PSOF.GetNTS(PSOF.Skills(this)) + PSOF.GetCS(PSOF.Skills(this));
                // The three role values are summed before tripling. With Att 10, Cond 10, BC 10
                // and skills 40, the sum is 90 + 80 = 170, which gives 3 stars.
                Int32 sum = (PSOF.Att(PSOF.RolesA(this)) + PSOF.Cond(PSOF.RolesA(this)) + PSOF.BC(PSOF.RolesA(this))) * 3 + skills * 2;
                return sum < 85 ? (Byte)0 : sum < 118 ? (Byte)1 : sum < 155 ? (Byte)2 :
                    sum < 193 ? (Byte)3 : sum < 231 ? (Byte)4 : sum < 268 ?
                    (Byte)5 : (Byte)6;
            }
        }
        #endregion StaffAttributes

        public override System.Collections.Generic.List<Club> InterestedClubs
        {
            // Each call returns a new empty list, so additions by a caller are not kept.
            get { return new List<Club>(); }
        }

        public override Int32 NumberOfInterestedClubs
        {
            // Always 0, which matches the empty InterestedClubs list.
            get { return 0; }
        }

        public override bool IsOutOnLoan(Int32 onLoanCheckSwitch)
        {
            // Returns false whatever onLoanCheckSwitch is.
            return false;
        }
    }
}
