using FMRTE_Framework.FMDatabase;
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace FMRTE_Framework.GameObjects
{
	/// <summary>
	/// A league view over game memory at a fixed offset. Every property reads or writes that memory
	/// directly, with no local copy.
	/// </summary>
	internal sealed class League : BaseObject
    {
        private LeagueExtraFields extraFields = null;   

		public League(uint offset)
            :base(offset)
        {
			// Reputation and the DLC check behind the winter dates both go through these extra
			// fields.
			extraFields = new LeagueExtraFields(this);
		}

		#region IComparable Members
		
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
            // Throws when obj is not a League. Ordering uses the culture-sensitive string
            // comparison of names.
            League other = (League)obj;
            return this.Name.CompareTo(other.Name);
        }
        #endregion

		public int ID
		{
			get
			{
				return ((int)DataLoader.ReadUInt32(this.Offset + (uint)NumberOffset.ID_OFFSET));
			}
		}

		public int ID2
		{
			get
			{
				return ((int)DataLoader.ReadUInt32(this.Offset + (uint)NumberOffset.ID2_OFFSET));
			}
		}

		public int RowID
		{
			get
			{
				return ((int)DataLoader.ReadUInt32(this.Offset + (uint)NumberOffset.RowID_OFFSET));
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
				return DataLoader.ReadString(this.Offset + (uint)StringOffset.Name_OFFSET, (uint)NameOffset.Name, true);
			}
		}

        public string SearchableNames
        {
            get
            {
                // The value is cached after the first build. An empty name is rebuilt on every
                // call.
                if (string.IsNullOrEmpty(_searchableNames))
                {
                    _searchableNames = this.ToString();
                    _searchableNames = this.RemoveDiacritics(_searchableNames);
                }
                return _searchableNames;
            }
        }

		public Continent Continent
		{
			get
			{
				uint continentID = DataLoader.ReadUInt32(this.Offset + (uint)ReferenceOffset.Continent_OFFSET);
				// Ids at or below the default map to the DefaultForeignCountry entry, not to the
				// stored id.
				if (continentID > (uint)NumberConst.DefaultContinent)
                    return ObjectRepository.Instance.Continent(continentID);
				else
					return ObjectRepository.Instance.Continent((uint)NumberConst.DefaultForeignCountry);
			}
		}

		public Nation Nation
		{
			get
			{
				uint nationID = DataLoader.ReadUInt32(this.Offset + (uint)ReferenceOffset.Nation_OFFSET);
				if (nationID > (uint)NumberConst.DefaultNation)
					return ObjectRepository.Instance.Nation(nationID);
				else
					return ObjectRepository.Instance.Nation((uint)NumberConst.DefaultForeignCountry);
			}
		}

        public byte PreviousReputation
        {
			get
			{
				return DataLoader.ReadByte(this.Offset + (uint)NumberOffset.PreviousReputation_OFFSET);
			}
			set
			{
				DataLoader.WriteByte(value, this.Offset + (uint)NumberOffset.PreviousReputation_OFFSET);
			}
        }

		public short Reputation
		{
			get
			{
				return extraFields.Repputation;
			}
			// PreviousReputation is written before the new reputation. The byte cast keeps only
			// the low 8 bits, so 300 is stored there as 44.
			set
			{
                //we need to update PreviousReputation for this one ...
                this.PreviousReputation = (byte)value;
                extraFields.Repputation = value;
			}
		}

        /// <summary>
        /// Finds the day entry for a level. A null level uses the level stored in the day record.
        /// The entry is read from a pointer table at OffsetMultiplier * (level -
        /// DefaultLevelInDay), so a level equal to DefaultLevelInDay reads the first slot. The
        /// arithmetic is unsigned, so a lower level wraps to a very large offset.
        /// </summary>
        public uint GetOffsetDay(byte? levelToFind)
        {
            uint day = DataLoader.ReadUInt32(this.Offset + (uint)NumberOffset.DayDate_OFFSET);
            byte lenght = (byte)NumberConst.DefaultNbrDays;
            if (!levelToFind.HasValue)
            {
                lenght = (byte)DataLoader.ReadByte(day + (uint)NumberConst.LengthDays);
            }
            else
            {
                lenght = levelToFind.Value;
            }
            day = DataLoader.ReadUInt32(day + (uint)NumberConst.DefaulOffsetDays);
            day = DataLoader.ReadUInt32(day + (uint)NumberConst.OffsetMultiplier * (lenght - (uint)NumberConst.DefaultLevelInDay));
            return day;
        }

		public byte CurrentStage
		{
			get
			{
				int idOffset = DataLoader.ReadInt32(this.Offset + (uint)NumberOffset.DayDate_OFFSET);
				// Reads the level byte stored in the current day record. GetCurrentStageId passes
				// it to GetOffsetDay.
				byte stages = (byte)DataLoader.ReadByte((uint)(idOffset + (uint)NumberConst.LengthDays), true);
				return stages;
			}
		}

		/// <summary>
		/// Classifies the competition using the shared ConstantId ids. While either id is still
		/// zero, this league's first stage type decides the result and also stores its current
		/// stage id there. Later calls on any league then compare against those stored ids instead.
		/// </summary>
		public LeagueType LeagueType
        {
            get
            {
                uint idOffset = this.GetOffsetDay(null);
                uint competitionId = DataLoader.ReadUInt32(idOffset);
                if (ConstantId.InternationalFriendliesID == 0 || ConstantId.InternationalCompetitionsID == 0)
                {
                    List<object> stages = this.GetNumberStage(null);
                    
                    if (stages == null || stages.Count == 0)
                        return LeagueType.Domestic;
                    Type stageType = stages[0].GetType();
                    if (stageType == typeof(Group))
                    {
                        ConstantId.InternationalFriendliesID = this.GetCurrentStageId();
                        return LeagueType.Intercontinental_World_Competition;
                    }
                    else if (stageType == typeof(Standing))
                    {
                        ConstantId.InternationalCompetitionsID = this.GetCurrentStageId();
                        return LeagueType.Intercontinental_EUfA_Competition;
                    }
                    else
                        return LeagueType.Domestic;
                }
                else if (competitionId == ConstantId.InternationalFriendliesID)
                    return LeagueType.IntenationalFriendlly;
                else if (competitionId == ConstantId.InternationalCompetitionsID)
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
            try
            {
                uint idOffset = this.GetOffsetDay(cacheBall);
                uint offset = idOffset;

                List<object> stageOfLeague = null;
                // Levels beyond NumberOfDayInSeason give null.
                if (cacheBall.HasValue && cacheBall.Value > (uint)ConstantId.NumberOfDayInSeason)
                    return null;

                bool isVisitedParantagd = false;
                int result = ConstantId.IsMultiIterration
                    ? DataLoader.ReadByte(idOffset + (uint)ReferenceOffset.MostSelected_OFFSET)
                    : DataLoader.ReadByte(idOffset + (uint)NumberOffset.fkEleByte_OFFSET, true);
                // A count of zero, or one at or above MAX_NUMBER_OF_STAGE, skips the standings
                // layout and goes to the group layout.
                if (result > 0 && result < (int)ConstantId.MAX_NUMBER_OF_STAGE)
                {
                    uint listOfGroupOffset = DataLoader.ReadUInt32(idOffset + (uint)NumberOffset.fkEleByte_OFFSET);
                    stageOfLeague = new List<object>(result);
                    for (int i = 0; i < result; ++i)
                    {
                        uint stageOffset;
                        // In multi-iteration mode the standings sit inline at Element_OFFSET
                        // spacing. Otherwise each slot holds a pointer to a standing.
                        if (ConstantId.IsMultiIterration)
                            stageOffset = (uint)(listOfGroupOffset + (uint)NumberOffset.Element_OFFSET * i);
                        else
                            stageOffset = DataLoader.ReadUInt32((uint)(listOfGroupOffset + (uint)NumberConst.OffsetMultiplier * i));
                        Standing intermediate = ObjectRepository.Instance.Standing(stageOffset);
                        // One invalid standing discards the whole standings list, and the group
                        // layout is read instead.
                        if (!intermediate.IsValid(result))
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
                    // Restores the day entry offset, because the group layout is read from the
                    // same entry.
                    idOffset = offset;
                    int iNumberOfStage = DataLoader.ReadByte(idOffset + (uint)NumberOffset.Elenment2_OFFSET, true);
                    if (iNumberOfStage > (int)ConstantId.MAX_NUMBER_OF_STAGE || iNumberOfStage < 0)
                        return null;
                    idOffset = DataLoader.ReadUInt32(idOffset + (uint)ReferenceOffset.Group_OFFSET);
                    stageOfLeague = new List<object>(iNumberOfStage);
                    for (int offsetByte = 0; offsetByte < iNumberOfStage; ++offsetByte)
                    {
                        uint offsetId = DataLoader.ReadUInt32((uint)(idOffset + (uint)NumberConst.OffsetMultiplier * offsetByte));
                        // The parent group number is only read from memory in multi-iteration
                        // mode. Otherwise it stays at the default.
                        byte parent = (byte)NumberConst.DefaultGroupNumber;
                        if (ConstantId.IsMultiIterration)
                            parent = (byte)DataLoader.ReadByte(offsetId + (uint)ReferenceOffset.GroupID_OFFSET, true);
                        offsetId = DataLoader.ReadUInt32(offsetId + (uint)ReferenceOffset.GroupID_OFFSET);
                        Group group = ObjectRepository.Instance.Group(offsetId, parent);
                        //If there is still one we can not handle..
                        if (group.ID <= 0 || group.ID > (int)ConstantId.MaxGroupId || group.Name == null)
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
				uint offset = this.Offset + (uint)NumberOffset.BackgroundColor_OFFSET;
				return DataLoader.ReadColor(offset);
			}
			set
			{
				// A zero offset marks the colour as absent, so the write is skipped. The getter
				// still reads at the bare object offset.
				if ((uint)NumberOffset.BackgroundColor_OFFSET == 0)
					return;
				uint offset = this.Offset + (uint)NumberOffset.BackgroundColor_OFFSET;
				DataLoader.WriteColor(value, offset);
			}
		}

		public Color ForegroundColor
		{
			get
			{
				uint offset = this.Offset + (uint)NumberOffset.ForegroundColor_OFFSET;
				return DataLoader.ReadColor(offset);
			}
			set
			{
                if ((uint)NumberOffset.ForegroundColor_OFFSET == 0)
					return;
				uint offset = this.Offset + (uint)NumberOffset.ForegroundColor_OFFSET;
				DataLoader.WriteColor(value, offset);
			}
		}

		public Color TrimColor
		{
			get
			{
				uint offset = this.Offset + (uint)NumberOffset.TrimColor_OFFSET;
				return DataLoader.ReadColor(offset);
			}
			set
			{
				if ((uint)NumberOffset.TrimColor_OFFSET == 0)
					return;
				uint offset = this.Offset + (uint)NumberOffset.TrimColor_OFFSET;
				DataLoader.WriteColor(value, offset);
			}
		}

		public Color WinterBallColor
		{
			get
			{
				uint offset = this.Offset + (uint)NumberOffset.WinterBallColor_OFFSET;
           		return DataLoader.ReadColor(offset);
			}
			set
			{
                if ((uint)NumberOffset.WinterBallColor_OFFSET == 0)
					return;
				uint offset = this.Offset + (uint)NumberOffset.WinterBallColor_OFFSET;
				DataLoader.WriteColor(value, offset);
			}
		}

		public DateTime WinterBallStartDate
		{
			get
			{
				// When IsDlc is 1 a fixed default date is returned instead of reading memory. The
				// setter writes only when IsDlc is 0.
				if (extraFields.IsDlc == 1)
					return new DateTime((int)NumberConst.DefaultYear_M_20, (int)NumberConst.DefaultMonth, (int)NumberConst.DefaultDay);
				uint offset = (uint)(this.Offset + (uint)NumberOffset.StartDate_OFFSET);
				return DataLoader.ReadDate(offset, true);
			}
            set
            {
                if (extraFields.IsDlc == 0)
                    DataLoader.WriteDate(value, (uint)(this.Offset + (uint)NumberOffset.StartDate_OFFSET));
            }
		}

		public DateTime WinterBallEndDate
		{
			get
			{
				if (extraFields.IsDlc == 1)
					return new DateTime((int)NumberConst.DefaultYear_M_20, (int)NumberConst.DefaultMonth, (int)NumberConst.DefaultDay);
				uint offset = (uint)(this.Offset + (uint)NumberOffset.EndDate_OFFSET);
				return DataLoader.ReadDate(offset, true);
			}
            set
            {
                if (extraFields.IsDlc == 0)
                    DataLoader.WriteDate(value, (uint)(this.Offset + (uint)NumberOffset.EndDate_OFFSET));
            }

		}

		public List<PrizeMoney> PrizeMoney
        {
			get
			{
				// A CommunityFlag of zero means no prize data, and an empty list is returned.
				if (this.CommunityFlag == 0)
					return new List<PrizeMoney>();
				// Builds a byte pattern, then uses it to locate the extra prize block relative to
				// this league.
				StructBuffer stuct = new StructBuffer(this.Offset);
				stuct.AddByte((uint)ConstantId.DefaultIdExtraPrize);
				stuct.AddByte((uint)ConstantId.ExtraPrizeFlag);
				stuct.AddByte((uint)NumberConst.DefaultNumberPrize_M_1);
				stuct.AddByte((uint)NumberConst.DefaultNumberPrize_M_1);
				stuct.AddByte((uint)NumberConst.DefaultNumberPrize_M_1);
				int len = DataLoader.ReadByte(stuct.Find((uint)NumberOffset.ExtraPrize_OFFSET));
				if (len == (uint)NumberConst.DefaultNullLength)
					return new List<PrizeMoney>();
				List<PrizeMoney> listPrize = new List<PrizeMoney>();
				uint offsetLocal = stuct.ExtraPrizeOffset;
				// Entry i lies at ExtraPrizeOffset + DefaultOffsetMultiplierBall * i and is
				// numbered i + DefaultNewNumber.
				for (int i = (int)NumberConst.DefaultIndexPrize; i < len; ++i)
				{
					listPrize.Add(new PrizeMoney(this.Offset, (uint)(offsetLocal + (uint)NumberConst.DefaultOffsetMultiplierBall * i), (uint)(i + (uint)NumberConst.DefaultNewNumber)));
				}
				return listPrize;
			}
        }

	}
}
