/*
 * Presents a league held in the game's memory as an object whose properties read and write fields
 * at set distances from the league's address, with the distances taken from LeagueOffsets.
 * Reputation goes through LeagueExtraFields, which also holds the flag that decides whether the
 * winter ball dates come from memory or from a fixed default. Competition stages are reached by
 * following pointers from the league's day data: GetOffsetDay resolves the entry for a level, and
 * GetNumberStage reads that entry first as a list of Standing objects and, if that fails, as a
 * list of Group objects. LeagueType classifies the league by the kind of the first stage and may
 * store stage ids in LeagueOffsets, where later calls on any league see them. Prize money is found
 * by scanning memory for a byte pattern with StructBuffer.
 */
using FMRTE_Framework.FMDatabase;
using FMRTE_Framework.Converters;
using FMRTE_Framework.Offsets;
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace FMRTE_Framework.GameObjects
{
	/// <summary>
	/// Holds only an address, so each property reads or writes memory when accessed and shows the
	/// current state; SearchableNames is the one value kept between calls.
	/// </summary>
	internal sealed class League : BaseObject
    {
        private LeagueExtraFields extraFields = null;   

		/// <summary>
		/// The cast keeps the bits, so a negative int becomes a high unsigned address.
		/// </summary>
		public League(int address) : this((uint)address) { }

		public League(uint offset)
            :base(offset)
        {
			// LeagueExtraFields keeps a reference to this league and reads its Offset on each
			// access, so its fields follow the same address.
			extraFields = new LeagueExtraFields(this);
		}

		#region IComparable Members
		
		/// <summary>
		/// Orders by Name with string.CompareTo, which is culture-sensitive; a null other throws
		/// NullReferenceException.
		/// </summary>
		public int CompareTo(League other)
        {
            return this.Name.CompareTo(other.Name);
        }

        /// <summary>
        /// compares another league to this one
        /// </summary>
        /// <param name="obj">another league</param>
        /// <returns></returns>
        public override int CompareTo(object obj)
        {
            // A non-League obj throws InvalidCastException, and a null obj fails with
            // NullReferenceException on other.Name.
            League other = (League)obj;
            return this.Name.CompareTo(other.Name);
        }
        #endregion

		public int ID
		{
			get
			{
				// The value is stored unsigned and cast to int, so anything above int.MaxValue
				// comes out negative; ID2 and RowID work the same way.
				return ((int)DataLoader.ReadUInt32(this.Offset + (uint)LeagueOffsets.Id));
			}
		}

		public int ID2
		{
			get
			{
				return ((int)DataLoader.ReadUInt32(this.Offset + (uint)LeagueOffsets.ID2));
			}
		}

		public int RowID
		{
			get
			{
				return ((int)DataLoader.ReadUInt32(this.Offset + (uint)LeagueOffsets.RowID));
			}
		}

		public override string ToString()
		{
			return this.Name;
		}

		public string Name
		{
			get
			{
				return DataLoader.ReadString(this.Offset + (uint)LeagueOffsets.Name, (uint)LeagueOffsets.NameLength, true);
			}
		}

        public string SearchableNames
        {
            get
            {
                // The name without diacritics is worked out once and kept, so a later change to
                // the name in memory is not picked up; an empty result is worked out again on
                // every call.
                if (string.IsNullOrEmpty(_searchableNames))
                {
                    _searchableNames = this.ToString();
                    _searchableNames = _searchableNames.RemoveDiacritics();
                }
                return _searchableNames;
            }
        }

		public Continent Continent
		{
			get
			{
				uint continentID = DataLoader.ReadUInt32(this.Offset + (uint)LeagueOffsets.Continent);
				// Ids at or below DefaultContinent fall back to a Continent built from
				// DefaultForeignCountry; each call builds a new object.
				if (continentID > (uint)LeagueOffsets.DefaultContinent)
                    return new Continent(continentID);
				else
					return new Continent((uint)LeagueOffsets.DefaultForeignCountry);
			}
		}

		public Nation Nation
		{
			get
			{
				uint nationID = DataLoader.ReadUInt32(this.Offset + (uint)LeagueOffsets.Nation);
				// Same fallback as Continent: ids at or below DefaultNation give a Nation built
				// from DefaultForeignCountry.
				if (nationID > (uint)LeagueOffsets.DefaultNation)
					return new Nation(nationID);
				else
					return new Nation((uint)LeagueOffsets.DefaultForeignCountry);
			}
		}

        public byte PreviousReputation
        {
			get
			{
				return DataLoader.ReadByte(this.Offset + (uint)LeagueOffsets.PreviousReputation);
			}
			set
			{
				DataLoader.WriteByte(value, this.Offset + (uint)LeagueOffsets.PreviousReputation);
			}
        }

		public short Reputation
		{
			get
			{
				return extraFields.Repputation;
			}
			set
			{
                //we need to update PreviousReputation for this one ...
                this.PreviousReputation = (byte)value;
                // PreviousReputation takes only the low byte, so 300 is stored there as 44 and -1
                // as 255, while the full short goes to Reputation.
                extraFields.Repputation = value;
			}
		}

        public uint GetOffsetDay(byte? levelToFind)
        {
            // Reads the day-data pointer; the level is the LengthDays byte found there when none
            // is given, otherwise the given one.
            uint day = DataLoader.ReadUInt32(this.Offset + (uint)LeagueOffsets.DayDate_OFFSET);
            byte lenght = (byte)LeagueOffsets.DefaultNbrDays;
            if (!levelToFind.HasValue)
            {
                lenght = (byte)DataLoader.ReadByte(day + (uint)LeagueOffsets.LengthDays);
            }
            else
            {
                lenght = levelToFind.Value;
            }
            day = DataLoader.ReadUInt32(day + (uint)LeagueOffsets.DefaulOffsetDays);
            // Follows the pointer at DefaulOffsetDays to a table of pointers and reads the entry
            // (level - DefaultLevelInDay) slots in, each slot OffsetMultiplier bytes wide; with a
            // width of 4, a level 2 above DefaultLevelInDay reads table + 8.
            day = DataLoader.ReadUInt32(day + (uint)LeagueOffsets.OffsetMultiplier * (lenght - (uint)LeagueOffsets.DefaultLevelInDay));
            return day;
        }

		public byte CurrentStage
		{
			get
			{
				int idOffset = DataLoader.ReadInt32(this.Offset + (uint)LeagueOffsets.DayDate_OFFSET);
				// Reads the same LengthDays byte that GetOffsetDay uses when given no level.
				byte stages = (byte)DataLoader.ReadByte((uint)(idOffset + (uint)LeagueOffsets.LengthDays), true);
				return stages;
			}
		}

		public LeagueType LeagueType
        {
            get
            {
                uint idOffset = this.GetOffsetDay(null);
                uint competitionId = DataLoader.ReadUInt32(idOffset);
                // While either stored id is still zero, the league is classified by the kind of
                // its first stage instead of by competitionId; those ids are static and shared by
                // all leagues.
                if (LeagueOffsets.InternationalFriendliesID == 0 || LeagueOffsets.InternationalCompetitionsID == 0)
                {
                    List<object> stages = this.GetNumberStage(null);
                    
                    if (stages == null || stages.Count == 0)
                        return LeagueType.Domestic;
                    // GetNumberStage gives Group objects only on its fallback route, so the
                    // element type shows which layout was read.
                    Type stageType = stages[0].GetType();
                    if (stageType == typeof(Group))
                    {
                        // Stores the current stage id; once both ids are nonzero, later calls on
                        // any league take the comparison branches below.
                        LeagueOffsets.InternationalFriendliesID = this.GetCurrentStageId();
                        return LeagueType.Intercontinental_World_Competition;
                    }
                    else if (stageType == typeof(Standing))
                    {
                        LeagueOffsets.InternationalCompetitionsID = this.GetCurrentStageId();
                        return LeagueType.Intercontinental_EUfA_Competition;
                    }
                    else
                        return LeagueType.Domestic;
                }
                else if (competitionId == LeagueOffsets.InternationalFriendliesID)
                    return LeagueType.IntenationalFriendlly;
                else if (competitionId == LeagueOffsets.InternationalCompetitionsID)
                    return LeagueType.IntenationalCompetition;
                else
                    return LeagueType.Domestic;
			}
		}

        /// <summary>
        /// Get the id of the current stage in day
        /// </summary>
        /// <returns>int</returns>
        public int GetCurrentStageId()
        {
            // Resolves the entry for the CurrentStage level and reads its first four bytes as the
            // id.
            uint idOffset = this.GetOffsetDay(this.CurrentStage);
            return DataLoader.ReadInt32(idOffset);
        }

        /// <summary>
        /// Get the stages of the given level in day
        /// </summary>
        /// <param name="cacheBall">level in day</param>
        /// <returns>list of stages, null when they can not be read</returns>
        public List<object> GetNumberStage(byte? cacheBall)
        {
            // Any exception while reading memory is turned into a null result, just like data that
            // is rejected.
            try
            {
                uint idOffset = this.GetOffsetDay(cacheBall);
                uint offset = idOffset;

                List<object> stageOfLeague = null;
                // A level above NumberOfDayInSeason gives null, after GetOffsetDay has already
                // followed the pointers.
                if (cacheBall.HasValue && cacheBall.Value > (uint)LeagueOffsets.NumberOfDayInSeason)
                    return null;

                bool isVisitedParantagd = false;
                // Where the stage count sits depends on IsMultiIterration; only counts strictly
                // between 0 and MAX_NUMBER_OF_STAGE are read as standings.
                int result = LeagueOffsets.IsMultiIterration
                    ? DataLoader.ReadByte(idOffset + (uint)LeagueOffsets.MostSelected_OFFSET)
                    : DataLoader.ReadByte(idOffset + (uint)LeagueOffsets.fkEleByte_OFFSET, true);
                if (result > 0 && result < (int)LeagueOffsets.MAX_NUMBER_OF_STAGE)
                {
                    uint listOfGroupOffset = DataLoader.ReadUInt32(idOffset + (uint)LeagueOffsets.fkEleByte_OFFSET);
                    stageOfLeague = new List<object>(result);
                    for (int i = 0; i < result; ++i)
                    {
                        uint stageOffset;
                        // In multi mode stages lie inline, Element_OFFSET apart, so i = 2 is at
                        // list + 2 * Element_OFFSET; otherwise the list holds pointers
                        // OffsetMultiplier apart.
                        if (LeagueOffsets.IsMultiIterration)
                            stageOffset = (uint)(listOfGroupOffset + (uint)LeagueOffsets.Element_OFFSET * i);
                        else
                            stageOffset = DataLoader.ReadUInt32((uint)(listOfGroupOffset + (uint)LeagueOffsets.OffsetMultiplier * i));
                        Standing intermediate = new Standing(stageOffset);
                        // The first stage found to be fake throws away the standings gathered so
                        // far and switches to the group layout.
                        if (intermediate.IsFakeObject(result))
                        {
                            isVisitedParantagd = true;
                            break;
                        }
                        stageOfLeague.Add(intermediate);
                    }
                    if (!isVisitedParantagd)
                        return stageOfLeague;
                }
                else
                {
                    isVisitedParantagd = true;
                }
                if (isVisitedParantagd)
                {
                    idOffset = offset;
                    // Unlike the standing route, a count equal to MAX_NUMBER_OF_STAGE is accepted
                    // here, and a count of zero gives an empty list rather than null.
                    int iNumberOfStage = DataLoader.ReadByte(idOffset + (uint)LeagueOffsets.Elenment2_OFFSET, true);
                    if (iNumberOfStage > (int)LeagueOffsets.MAX_NUMBER_OF_STAGE || iNumberOfStage < 0)
                        return null;
                    idOffset = DataLoader.ReadUInt32(idOffset + (uint)LeagueOffsets.Group_OFFSET);
                    stageOfLeague = new List<object>(iNumberOfStage);
                    for (int offsetByte = 0; offsetByte < iNumberOfStage; ++offsetByte)
                    {
                        uint offsetId = DataLoader.ReadUInt32((uint)(idOffset + (uint)LeagueOffsets.OffsetMultiplier * offsetByte));
                        byte parent = (byte)LeagueOffsets.DefaultGroupNumber;
                        // Only in multi mode is the parent read from the entry; otherwise every
                        // group gets DefaultGroupNumber.
                        if (LeagueOffsets.IsMultiIterration)
                            parent = (byte)DataLoader.ReadByte(offsetId + (uint)LeagueOffsets.GroupID_OFFSET, true);
                        offsetId = DataLoader.ReadUInt32(offsetId + (uint)LeagueOffsets.GroupID_OFFSET);
                        Group group = new Group(offsetId, parent);
                        //If there is still one we can not handle..
                        if (group.ID <= 0 || group.ID > (int)LeagueOffsets.MaxGroupId || group.Name == null)
                            return null;
                        stageOfLeague.Add(group);
                    }
                    return stageOfLeague;
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

		public Color BackgroudColor
		{
			get
			{
				uint offset = this.Offset + (uint)LeagueOffsets.BackgroundColor_OFFSET;
				return DataLoader.ReadColor(offset);
			}
			set
			{
				// With a zero offset the setter does nothing, while the getter still reads at the
				// league's own address; the other colours follow the same rule.
				if ((uint)LeagueOffsets.BackgroundColor_OFFSET == 0)
					return;
				uint offset = this.Offset + (uint)LeagueOffsets.BackgroundColor_OFFSET;
				DataLoader.WriteColor(value, offset);
			}
		}

		public Color ForegroundColor
		{
			get
			{
				uint offset = this.Offset + (uint)LeagueOffsets.ForegroundColor_OFFSET;
				return DataLoader.ReadColor(offset);
			}
			set
			{
                if ((uint)LeagueOffsets.ForegroundColor_OFFSET == 0)
					return;
				uint offset = this.Offset + (uint)LeagueOffsets.ForegroundColor_OFFSET;
				DataLoader.WriteColor(value, offset);
			}
		}

		public Color TrimColor
		{
			get
			{
				uint offset = this.Offset + (uint)LeagueOffsets.TrimColor_OFFSET;
				return DataLoader.ReadColor(offset);
			}
			set
			{
				if ((uint)LeagueOffsets.TrimColor_OFFSET == 0)
					return;
				uint offset = this.Offset + (uint)LeagueOffsets.TrimColor_OFFSET;
				DataLoader.WriteColor(value, offset);
			}
		}

		public Color WinterBallColor
		{
			get
			{
				uint offset = this.Offset + (uint)LeagueOffsets.WinterBallColor_OFFSET;
           		return DataLoader.ReadColor(offset);
			}
			set
			{
                if ((uint)LeagueOffsets.WinterBallColor_OFFSET == 0)
					return;
				uint offset = this.Offset + (uint)LeagueOffsets.WinterBallColor_OFFSET;
				DataLoader.WriteColor(value, offset);
			}
		}

		public DateTime WinterBallStartDate
		{
			get
			{
				// An IsDlc of 1 gives a fixed default date; any other value is read from memory.
				if (extraFields.IsDlc == 1)
					return new DateTime((int)LeagueOffsets.DefaultYear_M_20, (int)LeagueOffsets.DefaultMonth, (int)LeagueOffsets.DefaultDay);
				uint offset = (uint)(this.Offset + (uint)LeagueOffsets.StartDate_OFFSET);
				return DataLoader.ReadDate(offset, true);
			}
            set
            {
                // The setter writes only when IsDlc is 0, so a value such as 2 is read by the
                // getter but never written.
                if (extraFields.IsDlc == 0)
                    DataLoader.WriteDate(value, (uint)(this.Offset + (uint)LeagueOffsets.StartDate_OFFSET));
            }
		}

		public DateTime WinterBallEndDate
		{
			get
			{
				if (extraFields.IsDlc == 1)
					return new DateTime((int)LeagueOffsets.DefaultYear_M_20, (int)LeagueOffsets.DefaultMonth, (int)LeagueOffsets.DefaultDay);
				uint offset = (uint)(this.Offset + (uint)LeagueOffsets.EndDate_OFFSET);
				return DataLoader.ReadDate(offset, true);
			}
            set
            {
                if (extraFields.IsDlc == 0)
                    DataLoader.WriteDate(value, (uint)(this.Offset + (uint)LeagueOffsets.EndDate_OFFSET));
            }

		}

		public byte CommunityFlag
		{
			get { return DataLoader.ReadByte(this.Offset + (uint)LeagueOffsets.CommunityFlag); }
		}

		public List<PrizeMoney> PrizeMoney
        {
			get
			{
				// A zero CommunityFlag means no prize list is looked up.
				if (this.CommunityFlag == 0)
					return new List<PrizeMoney>();
				// Looks for a five-byte pattern within ExtraPrize_OFFSET bytes of the league; the
				// count is the byte at the address Find returns.
				StructBuffer stuct = new StructBuffer(this.Offset);
				stuct.AddByte((uint)LeagueOffsets.DefaultIdExtraPrize);
				stuct.AddByte((uint)LeagueOffsets.ExtraPrizeFlag);
				stuct.AddByte((uint)LeagueOffsets.DefaultNumberPrize_M_1);
				stuct.AddByte((uint)LeagueOffsets.DefaultNumberPrize_M_1);
				stuct.AddByte((uint)LeagueOffsets.DefaultNumberPrize_M_1);
				int len = DataLoader.ReadByte(stuct.Find((uint)LeagueOffsets.ExtraPrize_OFFSET));
				if (len == (uint)LeagueOffsets.DefaultNullLength)
					return new List<PrizeMoney>();
				List<PrizeMoney> listPrize = new List<PrizeMoney>();
				uint offsetLocal = stuct.ExtraPrizeOffset;
				// Entries sit DefaultOffsetMultiplierBall bytes apart from the end of the match
				// and are numbered i + DefaultNewNumber, starting from DefaultIndexPrize.
				for (int i = (int)LeagueOffsets.DefaultIndexPrize; i < len; ++i)
				{
					listPrize.Add(new PrizeMoney((uint)(offsetLocal + (uint)LeagueOffsets.DefaultOffsetMultiplierBall * i), (int)(i + (uint)LeagueOffsets.DefaultNewNumber)));
				}
				return listPrize;
			}
        }

	}

	/// <summary>
	/// The league's reputation and the flag that tells a downloaded competition (IsDlc 1) from one of
	/// the game's own.
	/// </summary>
	internal sealed class LeagueExtraFields
	{
		private readonly League league;

		public LeagueExtraFields(League league)
		{
			this.league = league;
		}

		public short Repputation
		{
			// Reputation is a signed 16-bit value at the Reputation offset.
			get { return DataLoader.ReadInt16(league.Offset + (uint)LeagueOffsets.Reputation); }
			set { DataLoader.WriteInt16(value, league.Offset + (uint)LeagueOffsets.Reputation); }
		}

		public byte IsDlc
		{
			get { return DataLoader.ReadByte(league.Offset + (uint)LeagueOffsets.IsDlc); }
		}
	}

	/// <summary>
	/// A byte pattern looked for in the game's memory from a start address on.
	/// </summary>
	internal sealed class StructBuffer
	{
		private readonly uint start;
		private readonly List<byte> pattern = new List<byte>();

		public StructBuffer(uint start)
		{
			this.start = start;
		}

		/// <summary>
		/// Address just past the pattern the last Find matched.
		/// </summary>
		public uint ExtraPrizeOffset { get; private set; }

		public void AddByte(uint value)
		{
			// Keeps only the low eight bits, so 0x1FF is added as 0xFF.
			pattern.Add((byte)value);
		}

		/// <summary>
		/// Gives the address of the first match within range bytes from the start address, or the start
		/// address itself when the pattern is not there.
		/// </summary>
		public uint Find(uint range)
		{
			// Tries each address while the whole pattern still fits inside start + range; with
			// range 10 and five bytes, start through start + 5 are tried, six places.
			for (uint address = start; address + pattern.Count <= start + range; address++)
			{
				int matched = 0;
				// Matching stops at the first byte that differs; an empty pattern matches at start
				// right away.
				while (matched < pattern.Count && DataLoader.ReadByte((uint)(address + matched)) == pattern[matched])
					matched++;
				if (matched == pattern.Count)
				{
					ExtraPrizeOffset = (uint)(address + matched);
					return address;
				}
			}
			// No match leaves ExtraPrizeOffset as it was, which is 0 for a new buffer.
			return start;
		}
	}
}
