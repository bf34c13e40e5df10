/*
 * Wraps one team record at a byte address and exposes its fields as properties that read and write
 * through MemoryHandler.Instance at Offset plus constants from TeamOffsets. Linked records such as
 * club, stadium, leagues, manager and players are reached by reading a stored pointer, then either
 * wrapping it in a new object or matching it against the lists held by ObjectManager. Club and
 * Stadium are cached in fields, and each cache is cleared whenever its address setter writes a new
 * pointer; most other properties re-read memory on every access. Reputation is delegated to a
 * TeamReputation helper built in the constructor. The player list is a pointer array whose length
 * is the player-count byte, and it is walked only while that count is below 25.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FMRTE_Framework.DataManagment;
using MemoryOffsetHelper = FMRTE_Framework.Offsets.TeamOffsets;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Class for a team in the game.
    /// </summary>
    internal sealed class Team : BaseObject
    {
        /// <summary>
        /// Team reputation.
        /// </summary>
        private TeamReputation _reputation = null;

        /// <summary>
        /// Caching object for <see cref="Club"/>.
        /// </summary>
        private Club _club = null;

        /// <summary>
        /// Caching object for <see cref="Stadium"/>.
        /// </summary>
        private Stadium _stadium = null;

        /// <summary>
        /// Casting to uint keeps the bit pattern in the default unchecked context, so an int such
        /// as -1 becomes 0xFFFFFFFF rather than failing.
        /// </summary>
        public Team(int address) : this((uint)address) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="address">byte address of this class instance.</param>
        public Team(uint address) : base(address)
        {
            // The helper keeps a reference to this team, so its reads and writes follow the team's
            // Offset.
            _reputation = new TeamReputation(this);
        }

        /// <summary>
        /// Custom <see cref="Team"/> validation logic.
        /// </summary>
        /// <returns>False for an invalid team.</returns>
        internal override bool ValidateObject()
        {
            // The local names are kept as they stand; they hold the player count, the row ID and
            // ID2. The tests run in order: a valid club accepts the team at once. Without one,
            // count 5 with row 0 and ID2 0 is rejected; count 10 with row 10 is accepted. Count 3,
            // row 30, ID2 0 and Offset 0 is rejected by the third test.
            int ratingHome = NumberOfPlayers;
            int ratingDraw = RowID;
            int ratingAway = ID2;

            // The Club getter returns null when building the club throws, hence the null check
            // before validating it.
            Club club = Club;
            if (club != null && club.ValidateObject())
                return true;
            if (ratingAway == 0 && ratingDraw == 0 && ratingHome > 3)
                return false;
            if (ratingHome == ratingDraw || ratingHome > 25)
                return true;
            if (ratingDraw > 22 && ratingHome != ratingDraw && !HasValidAddress())
                return false;
            return ratingAway <= 25;
        }

        /// <summary>
        /// A team read from no record has address 0.
        /// </summary>
        private bool HasValidAddress()
        {
            // Offset 0 marks a team that was not read from a record.
            return Offset != 0;
        }

        /// <summary>
        /// ID of a team.
        /// </summary>
        public override int ID => (int)MemoryHandler.Instance.GetPointerValue(Offset + MemoryOffsetHelper.TeamIDOffset);

        /// <summary>
        /// Row ID of the Team record.
        /// </summary>
        public int RowID => MemoryHandler.Instance.GetInt16ByPTR(Offset + MemoryOffsetHelper.TeamRowNumberOffset);

        public int ID2 => MemoryHandler.Instance.GetInt16ByPTR(Offset + MemoryOffsetHelper.TeamID2Offset);

        /// <summary>
        /// Universal address of a <see cref="Club"/>
        /// </summary>
        [ShowInGUI(false)]
        public uint ClubAddress
        {
            get => MemoryHandler.Instance.GetPointerValue(Offset + MemoryOffsetHelper.TeamClubPointerOffset);

            set
            {
                // The pointer is written first and the cache cleared after, so the next Club read
                // wraps the new address instead of the old object.
                MemoryHandler.Instance.SetPointerValue(value, Offset + MemoryOffsetHelper.TeamClubPointerOffset);
                _club = null;
            }
        }

        /// <summary>
        /// Type of the team. From youth to senior.
        /// </summary>
        public sbyte Type => MemoryHandler.Instance.GetSByteByPTR(Offset + MemoryOffsetHelper.TeamTypeOffset);

        /// <summary>
        /// Instance of <see cref="Club"/> class this team manages.
        /// </summary>
        public Club Club
        {
            get
            {
                try
                {
                    // The club is wrapped lazily. If construction throws, null is returned and
                    // _club stays null, so the next access tries again.
                    if (_club == null)
                        _club = new Club(ClubAddress);
                    return _club;
                }
                catch { return null; }
            }
            set
            {
                _club = null;
                // A null value throws here before anything is written. The ClubAddress setter also
                // clears the cache.
                this.ClubAddress = value.Offset;
            }
        }

        /// <summary>
        /// A national team's club record is its nation's.
        /// </summary>
        public bool IsNationalTeam()
        {
            // A team counts as national when its club pointer equals the wMemberOffset of any
            // loaded country.
            return ObjectManager.Countries.Exists(n => n.wMemberOffset == ClubAddress);
        }

        /// <summary>
        /// The nation a national team plays for, or the nation of the team's club.
        /// </summary>
        public Nation Nation
        {
            // For a national team the club pointer itself is wrapped as a Nation. Otherwise the
            // nation comes from Club, which is null if building the club failed, and this throws
            // in that case.
            get { return IsNationalTeam() ? new Nation(ClubAddress) : Club.Nation; }
        }

        public short Reputation
        {
            get => _reputation.Reputation;
            set => _reputation.Reputation = value;
        }

        public int NumberOfPlayers
        {
            // The count is a single byte, so the setter keeps only the low eight bits; 300 is
            // stored as 44.
            get => MemoryHandler.Instance.GetValueOfAddress(Offset + MemoryOffsetHelper.TeamPlayerCountOffset, 1);
            set => MemoryHandler.Instance.SetValueOfAddress(Offset + MemoryOffsetHelper.TeamPlayerCountOffset, (byte)value, 1);
        }

        public uint PlayersListAddress => MemoryHandler.Instance.GetPointerValue(Offset + MemoryOffsetHelper.TeamPlayerListPointerOffset);

        private uint StadiumAddress
        {
            get => MemoryHandler.Instance.GetPointerValue(Offset + MemoryOffsetHelper.TeamStadiumPointerOffset);

            set
            {
                MemoryHandler.Instance.SetPointerValue(value, Offset + MemoryOffsetHelper.TeamStadiumPointerOffset);
                _stadium = null;
            }
        }

        public Stadium Stadium
        {
            get
            {
                // Once set, the cache is reused until the StadiumAddress or Stadium setter clears
                // it. A zero pointer caches an empty Stadium(0), while a nonzero one prefers the
                // instance already loaded in ObjectManager.Stadiums and wraps a new one only when
                // none matches.
                if (_stadium == null)
                {
                    uint stadiumAddress = this.StadiumAddress;
                    if (stadiumAddress > 0)
                    {
                        _stadium = ObjectManager.Stadiums.Find(s => s.Offset == stadiumAddress);
                        if (_stadium == null)
                            _stadium = new Stadium(stadiumAddress);
                    }
                    else
                        _stadium = new Stadium(0);
                }
                return _stadium;
            }
            set
            {
                this.StadiumAddress = value.Offset;
                _stadium = null;
            }
        }

        private uint LeagueAddress => MemoryHandler.Instance.GetPointerValue(Offset + MemoryOffsetHelper.TeamLeaguePointerOffset);

        public League League
        {
            get
            {
                // The pointer is re-read on each access and a new League object is returned each
                // time; a zero pointer means no league.
                if (LeagueAddress > 0)
                    return new League(LeagueAddress);
                else
                    return null;
            }
        }

        private uint EuropeanLeagueAddress => MemoryHandler.Instance.GetPointerValue(Offset + MemoryOffsetHelper.TeamEuropeanLeaguePointerOffset);

        public League EuropeanCompetition
        {
            get
            {
                if (EuropeanLeagueAddress > 0)
                    return new League(EuropeanLeagueAddress);
                else
                    return null;
            }
        }

        public byte NumberOfCompetitions
        {
            get
            {
                List<League> leagues = this.Competitions;
                // Competitions never returns null, so this yields 0, 1 or 2.
                return leagues == null ? (byte)0 : (byte)leagues.Count;
            }
        }

        public Club NextMatchOpponent
        {
            get
            {
                // The next-match index is read as a 16-bit value and then used as the base address
                // for the match fields.
                int nextMatchDataIndex = MemoryHandler.Instance.GetInt16ByPTR(Offset + MemoryOffsetHelper.NextMatchIndexOffset);
                int opponentPTR = MemoryHandler.Instance.GetInt16ByPTR(nextMatchDataIndex + MemoryOffsetHelper.NextMatchOpponentIDOffset);

                // Loaded teams are matched by Offset against the 16-bit value read from the match
                // data. When none matches, null is returned.
                Team currentOpponentObject = ObjectManager.Teams.FirstOrDefault(t => t.Offset == opponentPTR);

                if (currentOpponentObject != null)
                    return currentOpponentObject.Club;

                return null;
            }
        }

        public DateTime NextMatchDate
        {
            get
            {
                int nextMatchDataIndex = MemoryHandler.Instance.GetInt16ByPTR(Offset + MemoryOffsetHelper.NextMatchIndexOffset);
                return MemoryHandler.Instance.GetDateTime(nextMatchDataIndex + MemoryOffsetHelper.NextMatchDateTimeOffset, false);
            }
        }

        public League NextMatchCompetition
        {
            get
            {
                int nextMatchDataIndex = MemoryHandler.Instance.GetInt16ByPTR(Offset + MemoryOffsetHelper.NextMatchIndexOffset);
                // Two hops: the match data gives a competition index, which in turn gives the
                // value compared against each loaded competition's Offset.
                int currentCompetitionID = MemoryHandler.Instance.GetInt16ByPTR(nextMatchDataIndex + MemoryOffsetHelper.NextMatchCompetitionIndexOffset);
                currentCompetitionID = MemoryHandler.Instance.GetInt16ByPTR(currentCompetitionID + MemoryOffsetHelper.NextMatchCompetitionIDOffset);

                return ObjectManager.Competitions.FirstOrDefault(l => l.Offset == currentCompetitionID);
            }
        }

        public List<League> Competitions
        {
            get
            {
                List<League> current = new List<League>();
                // The domestic league is added before the European competition; each is skipped
                // when its pointer is zero.
                League c1 = this.League;
                League c2 = EuropeanCompetition;
                if (c1 != null)
                    current.Add(c1);
                if (c2 != null)
                    current.Add(c2);

                return current;
            }
        }

        public List<Player> Players
        {
            get
            {
                int num = NumberOfPlayers;
                uint ptr = PlayersListAddress;
                // With a count of 25 or more the getter returns null rather than an empty list, so
                // callers must handle null.
                if (num < 25)
                {
                    List<Player> players = new List<Player>();
                    for (int i = 0x00; i < num; i++)
                    {
                        // Slot i sits at the list address plus i pointer sizes; for example, with
                        // 4-byte pointers slot 3 is 12 bytes past the start.
                        uint individPlayerPTR = MemoryHandler.Instance.GetPointerValue(ptr + Constants.GeneralValues.POINTER_SIZE * i);
                        int s = MemoryHandler.Instance.GetInt16ByPTR(individPlayerPTR + MemoryOffsetHelper.PlayerPositionOffset);

                        // Entries whose position value marks a player are added directly. Any
                        // other entry is re-read at the staff position offset and added as a
                        // PlayerStaff only when its own validation passes.
                        if (s == Constants.PersonType.Player)
                            players.Add(new Player(individPlayerPTR));
                        else
                        {
                            s = MemoryHandler.Instance.GetInt16ByPTR(individPlayerPTR + MemoryOffsetHelper.StaffPositionOffset);

                            if (s != Constants.PersonType.NoStaff || s > 0)
                            {
                                PlayerStaff p = new PlayerStaff(individPlayerPTR);
                                if (p.ValidateObject())
                                    players.Add(p);
                            }
                        }
                    }
                    return players;
                }
                return null;
            }
        }

        /// <summary>
        /// Unlike Players, this wraps every slot as a Player with no type check or validation,
        /// under the same 25-entry limit.
        /// </summary>
        public List<Player> RawPlayers
        {
            get
            {
                int num = NumberOfPlayers;
                uint ptr = PlayersListAddress;
                if (num < 25)
                {
                    List<Player> players = new List<Player>();
                    for (int i = 0x00; i < num; i++)
                    {
                        uint respPlayerPTR = MemoryHandler.Instance.GetPointerValue(ptr + Constants.GeneralValues.POINTER_SIZE * i);
                        players.Add(new Player(respPlayerPTR));
                    }
                    return players;
                }
                return null;
            }
        }

        public Staff Manager
        {
            get
            {
                uint managerAddress = MemoryHandler.Instance.GetPointerValue(Offset + MemoryOffsetHelper.ManagerPointerOffset);
                // Returns null when the stored pointer matches no loaded non-playing staff member.
                // The setter writes value.Offset, so a null value throws.
                return ObjectManager.NonPlayingStaff.Find(s => s.Offset == managerAddress);
            }

            set
            {
                MemoryHandler.Instance.SetPointerValue(value.Offset, Offset + MemoryOffsetHelper.ManagerPointerOffset);
            }
        }

        /// <summary>
        /// Returns the raw manager pointer with no lookup, so it stays available when Manager finds
        /// no match.
        /// </summary>
        public uint GetManagerAddress()
        {
            uint ptr = MemoryHandler.Instance.GetPointerValue(Offset + MemoryOffsetHelper.ManagerPointerOffset);
            return ptr;
        }

        [ShowInGUI(false)]
        public short ManagerStatus
        {
            get
            {
                // An offset constant of 0 is treated as having no such field, and 0 is returned
                // without reading memory.
                if (MemoryOffsetHelper.ManagerStatusOffset > 0x00)
                    return MemoryHandler.Instance.GetShortByPTR(Offset + MemoryOffsetHelper.ManagerStatusOffset);
                else
                    return 0x00;
            }

            set
            {
            }
        }

        /// <summary>
        /// Overwrites the first slot whose pointer equals p1's Offset with p2's Offset and leaves
        /// the count unchanged. Returns false when p1 is not found or the count is 25 or more.
        /// </summary>
        public bool ReplacePlayer(Player p1, Player p2)
        {
            int num = NumberOfPlayers;
            uint ptr = PlayersListAddress;
            if (num < 25)
            {
                for (int i = 0x00; i < num; i++)
                {
                    uint respPlayerPTR = MemoryHandler.Instance.GetPointerValue(ptr + Constants.GeneralValues.POINTER_SIZE * i);
                    Player p = new Player(respPlayerPTR);

                    if (p.Offset == p1.Offset)
                    {
                        MemoryHandler.Instance.SetPointerValue(p2.Offset, ptr + Constants.GeneralValues.POINTER_SIZE * i);
                        return true;
                    }
                }
                return false;
            }
            else
                return false;
        }

        public override string ToString()
        {
            string typeName = "";
            // The lookup key is "TeamType_" followed by the Type value; Type 2 gives "TeamType_2".
            // When the lookup returns exactly "TeamType_", the unknown-type text is used instead.
            bool translated = (typeName = LanguageGuide.GetTranslation(string.Concat("TeamType_", Type, ""), "")) != "TeamType_";
            if (!translated)
                typeName = LanguageGuide.GetTranslation("TeamType_Unknown", "");


            // With an empty type name only the club name is shown.
            if (typeName != "")
                return Club.Name.ToString() + " - " + typeName;
            return Club.Name.ToString();
        }

        /// <summary>
        /// Returns the <see cref="TacticFamiliarity"/> records of the team.
        /// </summary>
        public List<TacticFamiliarity> MatchPreparation
        {
            get
            {
                List<TacticFamiliarity> allFamil = new List<TacticFamiliarity>();
                uint tacticFamiliarityOffset = (uint)(Offset + MemoryOffsetHelper.TeamTacticsOffset);

                // The index advances by two, so only even-numbered records are read; a
                // RecordsCount of 6 reads records 0, 2 and 4.
                for (int i = 0; i < TacticFamiliarity.RecordsCount; i += 2)
                {
                    allFamil.Add(TacticFamiliarity.ReadFamiliarity(tacticFamiliarityOffset, i));
                }
                return allFamil;
            }
        }

        internal TeamFlags TeamFlags
        {
            // The whole flag byte is read and written at once, and cast to and from TeamFlags.
            get => (TeamFlags)MemoryHandler.Instance.GetByteByPTR(Offset + MemoryOffsetHelper.TeamFlagOffset);
            set => MemoryHandler.Instance.SetByteByPTR((byte)value, Offset + MemoryOffsetHelper.TeamFlagOffset);
        }

        public bool AllowLicensedKits
        {
            get
            {
                return TeamFlags.HasFlag(TeamFlags.LicensedKits);
            }
            set
            {
                // The current byte is read first so that the other flag bits are kept; only the
                // LicensedKits bit is set or cleared.
                TeamFlags flags = TeamFlags;
                if (value)
                {
                    TeamFlags = (TeamFlags)(byte)((byte)flags | (byte)TeamFlags.LicensedKits);
                }
                else
                {
                    TeamFlags = (TeamFlags)(byte)((byte)flags & ~(byte)TeamFlags.LicensedKits);
                }
            }
        }
    }

    /// <summary>
    /// Reads and writes the reputation of one team.
    /// </summary>
    internal sealed class TeamReputation
    {
        /// <summary>
        /// The owning team; its Offset is read on every access.
        /// </summary>
        private readonly Team team;

        public TeamReputation(Team team)
        {
            this.team = team;
        }

        public short Reputation
        {
            get => MemoryHandler.Instance.GetShortByPTR(team.Offset + MemoryOffsetHelper.TeamReputationOffset);
            // Writes two bytes at the same offset the getter reads as a short.
            set => MemoryHandler.Instance.SetValueOfAddress(team.Offset + MemoryOffsetHelper.TeamReputationOffset, value, 2);
        }
    }
}
