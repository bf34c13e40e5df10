/*
 * Club gives access to one club record held in memory. Each property reads or writes a field at
 * SafeAddress plus a ClubOffsets offset through the Memory manager, so nothing is cached in the
 * object. Lists (affiliations, scouts, sponsors, loans, linked clubs, player clauses) are stored
 * as a count plus a pointer to an array of element pointers. The getters read the count, then each
 * pointer slot, and wrap each address in its own object. Staff and nation links are raw pointers,
 * matched by wMemberOffset against ObjectManager's lists. The only per-object state besides the
 * address is includeAllClauses: PlayersClauses reads it, and GetClauseHealthReport clears it and
 * then restores it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FMRTE_Framework.DataManagment;
using System.Text;
using FMRTE_Framework.Offsets;
using manager = FMRTE_Framework.Memory;

namespace FMRTE_Framework.GameObjects
{
    internal sealed partial class Club : AbstractClub 
    {
        /// <summary>
        /// Decides whether PlayersClauses keeps every clause or only those of type Unknown. The
        /// constructor sets it true unless the current game year is 2007. GetClauseHealthReport
        /// clears it for its own read and then sets it back by the same rule.
        /// </summary>
        private bool includeAllClauses;

        /// <summary>
        /// What a club's benefactor does (Finances.SugarDaddy), numbered in order from 0.
        /// </summary>
        public enum SugarDaddyType : byte
        {
            None,
            Positive,
            Negative,
            Both
        }

        /// <summary>
        /// Stands for "no club": the record at address 0.
        /// </summary>
        public static readonly Club Default = new Club(0);

        public Club(int address) : this((uint)address) { }

        /// <summary>
        /// The clause filter is fixed here from GameVersion.CurrentVersion, so a club object built
        /// under one version keeps that version's rule.
        /// </summary>
        public Club(uint address) : base(address)
        {
            this.includeAllClauses = GameVersion.CurrentVersion.Year != 2007;
        }

        /// <summary>
        /// A record counts as initialized only if the base check passes and, for a club, the
        /// founding year lies between 0 and the current game year inclusive and its nation is
        /// initialized. For example, a founding year of 1899 with a current year of 2012 passes,
        /// while -1 or 2013 fails. A national team passes on the base check alone, except in year
        /// 2007.
        /// </summary>
        internal override bool IsInitialized()
        {
            if (base.IsInitialized())
            {
                if (IsNationalTeam())
                    return GameVersion.CurrentVersion.Year != 2007;
                else
                {
                    int yearFounded = this.YearFounded;
                    if (yearFounded >= 0 && yearFounded <= GameVersion.CurrentVersion.Year)
                    {
                        Nation nation = this.Nation;
                        return nation.IsInitialized();
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A national team's club record is its nation's.
        /// </summary>
        public bool IsNationalTeam()
        {
            // This is a linear search of every country, comparing the stored member offset with
            // this club's.
            return ObjectManager.Countries.Exists(n => n.wMemberOffset == this.wMemberOffset);
        }

        /// <summary>
        /// The club's ID as text, as the clauses describe the clubs they name.
        /// </summary>
        public string idString
        {
            get { return ID.ToString(); }
        }

        /// <summary>
        /// The club's staff relations: the relations list, as the player-staff read their numbers
        /// from it.
        /// </summary>
        public List<Relation> Staff
        {
            get { return Relations; }
        }

        public int NumberOfStaff
        {
            get { return RelationsTotal; }
        }

        public byte MaxAffiliatedClubNumber
        {
            // The array capacity is cut to a byte, so any capacity above 255 keeps only its low 8
            // bits.
            get { return (byte)manager.ReadArrayCapacity(this.SafeAddress + ClubOffsets.AffiliationsListAddress, 4); }
        }

        public byte NumberOfAffiliatedClubs
        {
            get { return (byte)manager.ReadArrayCount(this.SafeAddress + ClubOffsets.AffiliationsListAddress, 4); }
            // Only the stored count is written. The pointer array that Affiliations walks is left
            // as it is.
            set { manager.WriteArrayCount(this.SafeAddress + ClubOffsets.AffiliationsListAddress, value, 4); }
        }

        private uint AffiliatedClubsAddress
        {
            get { return manager.ReadUint(this.SafeAddress + ClubOffsets.AffiliationsListAddress); }
        }

        /// <summary>
        /// The count is read at the club's own field, and that field address becomes the array's
        /// Address. Each element comes from slot pointer + i * POINTER_SIZE, so the third
        /// affiliation is read from pointer + 2 * POINTER_SIZE.
        /// </summary>
        public FMArray<Affiliation> Affiliations
        {
            get
            {
                FMArray<Affiliation> result = new FMArray<Affiliation>(0x25);
                int size = this.NumberOfAffiliatedClubs;
                if (size < 0x1000000)
                {
                    uint pointer = this.AffiliatedClubsAddress;
                    result.Address = (uint)(this.SafeAddress + ClubOffsets.AffiliationsListAddress);
                    for (uint i = 0; i < size; i++)
                        result.Add(new Affiliation(manager.ReadUint(pointer + i * Constants.GeneralValues.POINTER_SIZE)));
                }
                return result;
            }
        }

        /// <summary>
        /// Unlike the affiliations, the scout count sits behind one extra pointer. The club field
        /// holds the address of the list header, and the count is read there.
        /// </summary>
        public int NumberOfScouts
        {
            get 
            {
                return manager.ReadArrayCount(manager.ReadUint(this.SafeAddress + ClubOffsets.ScoutAddress), 4);
            }
            set 
            {
                manager.WriteArrayCount(manager.ReadUint(this.SafeAddress + ClubOffsets.ScoutAddress), (byte)value, 4);
            }
        }

        /// <summary>
        /// This is a double dereference: the club field gives the list header, and the header's
        /// first value gives the array of scout pointers that StaffInList walks.
        /// </summary>
        public uint ScoutListAddress
        {
            get 
            {
                return manager.ReadUint(manager.ReadUint(this.SafeAddress + ClubOffsets.ScoutAddress));
            }
        }

        public List<Staff> Scouts
        {
            get { return StaffInList(NumberOfScouts, ScoutListAddress); }
        }

        /// <summary>
        /// The getter resolves the stored pointer against ObjectManager.NonPlayingStaff. If no
        /// staff member has that offset, List.Find returns null. The setter writes the raw
        /// wMemberOffset, so value must not be null.
        /// </summary>
        public Staff Chairman
        {
            get
            {
                uint chairmanAddress = manager.ReadUint(this.SafeAddress + ClubOffsets.Chairman);
                return ObjectManager.NonPlayingStaff.Find(s => s.wMemberOffset == chairmanAddress);
            }
            set
            {
                manager.Write(value.wMemberOffset, this.SafeAddress + ClubOffsets.Chairman);
            }
        }

        /// <summary>
        /// This works the same way as Chairman: a pointer in the club record, resolved through
        /// NonPlayingStaff, with the setter storing the new staff member's offset.
        /// </summary>
        public Staff DirectorOfFootball
        {
            get
            {
                uint directorOfFootballAddress = manager.ReadUint(this.SafeAddress + ClubOffsets.DirectorOfFootballPointer);
                return ObjectManager.NonPlayingStaff.Find(s => s.wMemberOffset == directorOfFootballAddress);
            }
            set
            {
                manager.Write(value.wMemberOffset, this.SafeAddress + ClubOffsets.DirectorOfFootballPointer);
            }
        }

        public short ChairmanStatus
        {
            get
            {
                if (ClubOffsets.ChairmanStatus > 0)
                    return manager.ReadShort(this.SafeAddress + ClubOffsets.ChairmanStatus);
                else
                    return (short)100; // hack to show status bar at full
            }
            // When the layout has no status offset (0 or less), the write is silently dropped and
            // the getter keeps reporting 100.
            set
            {
                if (ClubOffsets.ChairmanStatus > 0)
                    manager.Write(value, this.SafeAddress + ClubOffsets.ChairmanStatus);
            }
        }

        public int YearFounded
        {
            get { return manager.ReadShort(this.SafeAddress + ClubOffsets.YearFounded); }
            // The year is stored as a 16-bit short, so a value outside the short range is
            // truncated on write.
            set { manager.Write((short)value, this.SafeAddress + ClubOffsets.YearFounded); }
        }

        private uint FinancesPointer
        {
            get { return manager.ReadUint(this.SafeAddress + ClubOffsets.FinanceAddress); }
            set { manager.Write(value, this.SafeAddress + ClubOffsets.FinanceAddress); }
        }

        private uint NationAddress
        {
            get
            {
                uint value = manager.ReadUint(this.SafeAddress + ClubOffsets.Country);
                return value;
            }
            // The write happens only when the pointer already stored exceeds 0x1000000, so a club
            // whose country slot holds a small or zero value cannot be given a nation through this
            // setter.
            set
            {
                if (this.NationAddress > 0x1000000)
                    manager.Write(value, this.SafeAddress + ClubOffsets.Country);
            }
        }

        public Nation Nation
        {
            get
            {
                // A new Nation wrapper is built on every read; if the stored pointer is 0 this
                // gives a nation at address 0.
                return new Nation(this.NationAddress);
            }
            set
            {
                this.NationAddress = value.wMemberOffset;
            }
        }

        public Finances Finances
        {
            get
            {
                Finances result = new Finances(this.FinancesPointer);
                // Callers always get a Finances object. An uninitialized block is swapped for an
                // empty one.
                if (result.IsInitialized())
                    return result;
                else
                    return new Finances(0);
            }
        }

        /// <summary>
        /// The first 32-bit value at the finances pointer is read directly, even when Finances
        /// would swap the block for an empty one. GetClauseHealthReport prints it as eight hex
        /// digits.
        /// </summary>
        public int GetFinancesHeader()
        {
            return manager.ReadInt(this.FinancesPointer);
        }

        // sponsors
        public byte NumberOfSponsors
        {
            get
            {
                // Like the scouts, the sponsor count is read at the list header that the club
                // field points to, not at the club field itself.
                return (byte)manager.ReadArrayCount(manager.ReadUint(this.SafeAddress + ClubOffsets.Sponsors), 4);
            }
        }

        public uint SponsorsAddress
        {
            get
            {
                return manager.ReadUint(this.SafeAddress + ClubOffsets.Sponsors);
            }
        }

        /// <summary>
        /// The array's Address is the list header that the club field points to. The element
        /// pointers start at the address stored in that header, and sponsor i is read from pointer
        /// + i * POINTER_SIZE.
        /// </summary>
        public FMArray<Sponsor> Sponsors
        {
            get
            {
                FMArray<Sponsor> result = new FMArray<Sponsor>(0x1C);
                int size = this.NumberOfSponsors;
                if (size < 0x1000000)
                {
                    uint address = this.SponsorsAddress;
                    uint pointer = manager.ReadUint(address);
                    result.Address = address;
                    for (int i = 0; i < size; i++)
                        result.Add(new Sponsor(manager.ReadUint((uint)(pointer + i * Constants.GeneralValues.POINTER_SIZE))));
                }
                return result;
            }
        }

        public ClubStatus Status
        {
            get
            {
                return (ClubStatus)manager.ReadByte(this.safeAddress + ClubOffsets.Status);
            }
            set
            {
                manager.Write((byte)value, this.safeAddress + ClubOffsets.Status);
            }
        }

        [InternationalizedName("Facilities")]
        public byte TrainingFacilities
        {
            get
            {
                return manager.ReadByte(this.SafeAddress + ClubOffsets.TrainingGround);
            }
            set
            {
                manager.Write(value, this.SafeAddress + ClubOffsets.TrainingGround);
            }
        }

        public byte JuniorCoaching
        {
            get
            {
                return manager.ReadByte(this.SafeAddress + ClubOffsets.YouthSetup);
            }
            set
            {
                manager.Write(value, this.SafeAddress + ClubOffsets.YouthSetup);
            }
        }

        /// <summary>
        /// The club's division byte; a layout without it (offset 0) gives the first division.
        /// </summary>
        public Division Division
        {
            // Reading the byte only when the offset is positive keeps a layout with no division
            // field from reading the club's first byte as a division.
            get { return ClubOffsets.Division > 0 ? (Division)manager.ReadByte(this.SafeAddress + ClubOffsets.Division) : Division.FIRST; }
        }

        public byte YouthRecruitment
        {
            get
            {
                return manager.ReadByte(this.SafeAddress + ClubOffsets.YouthRecruitment);
            }
            set
            {
                manager.Write(value, this.SafeAddress + ClubOffsets.YouthRecruitment);
            }
        }

        public byte NumberOfPlayersClauses
        {
            get
            {
                // A layout with offset 0 has no clause list, so the count is reported as 0 rather
                // than read from the club's base address.
                if (ClubOffsets.PlayersClausesAddress != 0)
                    return (byte)manager.ReadArrayCount(this.SafeAddress + ClubOffsets.PlayersClausesAddress, 4);
                else
                    return (byte)0;
            }
        }

        public List<PlayerClause> PlayersClauses
        {
            get
            {
                // A count of 16 or more returns the shared empty instance instead of walking the
                // array. A count of 3 reads three slot pointers, starting at the array address
                // stored in the club field.
                byte num = this.NumberOfPlayersClauses;
                if (num >= 16)
                    return PlayerClause.EmptyClass.Instance;
                else
                {
                    List<PlayerClause> result = new List<PlayerClause>(num);
                    uint clausesAddress = manager.ReadUint(this.SafeAddress + ClubOffsets.PlayersClausesAddress);
                    for (int i_clause = 0; i_clause < num; i_clause++)
                    {
                        uint clauseAddress = manager.ReadUint((uint)(clausesAddress + i_clause * Constants.GeneralValues.POINTER_SIZE));
                        PlayerClause clause = new PlayerClause(clauseAddress);
                        // With the flag set, every clause is kept. With it cleared, only clauses
                        // whose type reads as Unknown are kept, so the list can be shorter than
                        // NumberOfPlayersClauses.
                        if (includeAllClauses || clause.ThePlayerClauseType == ClauseType.Unknown)
                            result.Add(clause);
                    }
                    return result;
                }
            }
        }

        public byte NumberOfLoans
        {
            get 
            {
                // An offset of 0 means the layout has no loan list, so no memory is read.
                if (ClubOffsets.LoansNumber == 0)
                    return 0;
                else
                    return (byte)manager.ReadArrayCount(this.SafeAddress + ClubOffsets.LoansNumber, 4); 
            }
        }

        public FMArray<ClubDebt> Loans
        {
            get
            {
                FMArray<ClubDebt> result = new FMArray<ClubDebt>(0x8);
                int size = this.NumberOfLoans;
                if (size < 0x1000000)
                {
                    // The array's Address is the club field itself. The pointer read from it is
                    // the start of the debt pointer array, in the same way as Affiliations.
                    uint address = (uint)(this.SafeAddress + ClubOffsets.LoansNumber);
                    uint pointer = manager.ReadUint(address);
                    result.Address = address;
                    for (int i = 0; i < size; i++)
                        result.Add(new ClubDebt(manager.ReadUint((uint)(pointer + i * Constants.GeneralValues.POINTER_SIZE))));
                }
                return result;
            }
        }

        /// <summary>
        /// This walks the coaches list slot by slot. For each pointer it reads the staff-type byte
        /// at pointer + StaffOffsets.StaffType, and for the first Coaching entry whose offset
        /// equals oldStaff's it overwrites that slot with newStaff's offset. The list count is not
        /// changed. The method returns false when no slot matches.
        /// </summary>
        public bool ReplaceCoach(Staff oldStaff, Staff newStaff)
        {
            int count = this.NumberOfCoaches;
            uint staffPts = this.CoachesListAddress;
            if (count < 0x1000000)
            {
                for (int i = 0; i < count; i++)
                {
                    uint cached;
                    if (manager.ReadByte((cached = manager.ReadUint((uint)(staffPts + i * Constants.GeneralValues.POINTER_SIZE))) + StaffOffsets.StaffType) == (byte)StaffType.Coaching)
                    {
                        Staff s = new Staff(cached);
                        if (s.wMemberOffset
                            == oldStaff.wMemberOffset)
                        {
                            manager.Write(newStaff.wMemberOffset, (uint)(staffPts + i * Constants.GeneralValues.POINTER_SIZE));
                            return true;
                        }
                    }
                }
                return false;
            }
            else
                return false;
        }

        /// <summary>
        /// This walks the same list and count as ReplaceCoach, but it only replaces an entry whose
        /// staff-type byte is Medical.
        /// </summary>
        public bool ReplaceMedicalStaff(Staff oldStaff, Staff newStaff)
        {
            int count = this.NumberOfCoaches;
            uint staffPts = this.CoachesListAddress;
            if (count < 0x1000000)
            {
                for (int i = 0; i < count; i++)
                {
                    uint cached;
                    if (manager.ReadByte((cached = manager.ReadUint((uint)(staffPts + i * Constants.GeneralValues.POINTER_SIZE))) + StaffOffsets.StaffType) == (byte)StaffType.Medical)
                    {
                        Staff s = new Staff(cached);
                        if (s.wMemberOffset
                            == oldStaff.wMemberOffset)
                        {
                            manager.Write(newStaff.wMemberOffset, (uint)(staffPts + i * Constants.GeneralValues.POINTER_SIZE));
                            return true;
                        }
                    }
                }
                return false;
            }
            else
                return false;
        }

        /// <summary>
        /// This walks the same coaches list as ReplaceCoach, matching only entries whose staff-type
        /// byte is Scout. The separate scout list read by Scouts is not touched.
        /// </summary>
        public bool ReplaceScout(Staff oldStaff, Staff newStaff)
        {
            int count = this.NumberOfCoaches;
            uint staffPts = this.CoachesListAddress;
            if (count < 0x1000000)
            {
                for (int i = 0; i < count; i++)
                {
                    uint cached;
                    if (manager.ReadByte((cached = manager.ReadUint((uint)(staffPts + i * Constants.GeneralValues.POINTER_SIZE))) + StaffOffsets.StaffType) == (byte)StaffType.Scout)
                    {
                        Staff s = new Staff(cached);
                        if (s.wMemberOffset
                            == oldStaff.wMemberOffset)
                        {
                            manager.Write(newStaff.wMemberOffset, (uint)(staffPts + i * Constants.GeneralValues.POINTER_SIZE));
                            return true;
                        }
                    }
                }
                return false;
            }
            else
                return false;
        }

        /// <summary>
        /// This uses the same walk as ReplaceCoach over the same list, matching entries whose
        /// staff-type byte is Admin.
        /// </summary>
        public bool ReplaceAdministrator(Staff oldStaff, Staff newStaff)
        {
            int count = this.NumberOfCoaches;
            uint staffPts = this.CoachesListAddress;
            if (count < 0x1000000)
            {
                for (int i = 0; i < count; i++)
                {
                    uint cached;
                    if (manager.ReadByte((cached = manager.ReadUint((uint)(staffPts + i * Constants.GeneralValues.POINTER_SIZE))) + StaffOffsets.StaffType) == (byte)StaffType.Admin)
                    {
                        Staff s = new Staff(cached);
                        if (s.wMemberOffset
                            == oldStaff.wMemberOffset)
                        {
                            manager.Write(newStaff.wMemberOffset, (uint)(staffPts + i * Constants.GeneralValues.POINTER_SIZE));
                            return true;
                        }
                    }
                }
                return false;
            }
            else
                return false;
        }

        public int NumberOfLinkedClubs
        {
            get
            {
                return manager.ReadArrayCount(this.SafeAddress + ClubOffsets.LinkedClubsPointer, 4);
            }
        }

        /// <summary>
        /// This returns a plain List with no Address, unlike the FMArray lists. Each element is a
        /// new Club built from a slot pointer, read at pointer + i * POINTER_SIZE.
        /// </summary>
        public List<Club> LinkedClubs
        {
            get
            {
                List<Club> result = new List<Club>();
                int size = this.NumberOfLinkedClubs;
                if (size < 0x1000000)
                {
                    uint pointer = manager.ReadUint(this.SafeAddress + ClubOffsets.LinkedClubsPointer);
                    for (int i = 0; i < size; i++)
                        result.Add(new Club(manager.ReadUint((uint)(pointer + i * Constants.GeneralValues.POINTER_SIZE))));
                }
                return result;
            }
        }

        /// <summary>
        /// The report runs with includeAllClauses cleared, so it lists only Unknown-type clauses.
        /// Duplicates are dropped by member offset before counting, so two slots pointing at one
        /// clause count once. The output is a chairman line, a count line and one health line per
        /// clause.
        /// </summary>
        public string GetClauseHealthReport()
        {
            includeAllClauses = false;
            List<PlayerClause> all = PlayersClauses;
            List<PlayerClause> valid = new List<PlayerClause>();
            foreach (PlayerClause pc in all)
            {
                // This duplicate check is a linear search of the clauses already kept, so the work
                // grows with the square of the clause count.
                if (valid.Find(other => other.wMemberOffset
                    == pc.wMemberOffset) == null)
                {
                    valid.Add(pc);
                }
            }

            StringBuilder sb = new StringBuilder();
            // The chairman's offset is printed only when the raw pointer in the club record is
            // non-zero. Otherwise the line ends with the "none" text. The finances header is
            // written as eight hex digits, for example 0x1A2B becomes "00001A2B".
            if (manager.ReadUint(this.SafeAddress + ClubOffsets.Chairman) != 0 && this.Chairman.wMemberOffset != 0)
                sb.AppendLine(String.Concat(
                    ToString(), " -> ", ImportantStrings.Chairman, ": ",
                    this.wMemberOffset, " -> ",
                    GetFinancesHeader().ToString("X8").PadLeft(8, '0'), " -> ",
                    this.Chairman.wMemberOffset
                        .ToString("X8").PadLeft(8, '0')
                    ));
            else
                sb.AppendLine(String.Concat(
                    ToString(), " -> ", ImportantStrings.Chairman, ": ",
                    this.wMemberOffset, " -> ",
                    GetFinancesHeader().ToString("X8").PadLeft(8, '0'), " -> ",
                    ImportantStrings.None
                    ));
            // The placeholders are ordered so that the player and clause labels come first and the
            // count last, giving a line like "Player Clauses: 3".
            sb.AppendLine(string.Format("{0} {2}: {1}", ImportantStrings.Player, valid.Count, ImportantStrings.Clauses));
            foreach (PlayerClause clause in valid)
                sb.AppendLine(clause.GetRepresentingClauseHealth());
            // This restores the constructor's rule, so later PlayersClauses reads go back to their
            // normal filtering.
            includeAllClauses = GameVersion.CurrentVersion.Year != 2007;
            return sb.ToString();
        }

        public int NumberOfSeasonTicketHolders
        {
            // Stored as a 32-bit int in the club's finances block.

            get { return manager.ReadInt(this.FinancesPointer + (uint)FinancialOffsets.NumberOfSeasonTickerHolders); }
            set { manager.Write(value, this.FinancesPointer + (uint)FinancialOffsets.NumberOfSeasonTickerHolders); }

        }
    }
}
