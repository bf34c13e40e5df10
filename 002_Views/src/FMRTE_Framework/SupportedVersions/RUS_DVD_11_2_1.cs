/*
 * Maps one game release onto the editor's memory layout and decides whether a running game process
 * is that release. The constructor builds one VersionMemoryAddresses table and keeps it behind
 * MemoryAddresses. That table fixes the field layout for each kind of record, the list descriptors
 * and the absolute addresses. SupportsProcess uses the same table: once the process's version
 * string matches, it reads the in-game date at CurrentDateTime.Address and accepts only a
 * plausible year.
 */
using System;
using FMRTE_Framework.Offsets;
using FMRTE_Framework.Attributes;

namespace FMRTE_Framework.SupportedVersions
{
    class RUS_DVD_11_2_1 : DataManagment.FMSupportedVersion
    {
        #region ... Variables ...

        /// <summary>
        /// Starts null and is assigned only in the constructor, through the private setter, so
        /// every instance carries its own address table and is never null after construction.
        /// </summary>
        private DataManagment.FMObjectsMemoryAddresses memoryAddresses = null;

        #endregion ...

        #region ... Constructors ...

        public RUS_DVD_11_2_1()
        {
            MemoryAddresses = new VersionMemoryAddresses();
        }

        #endregion ...

        #region ... Properties ...

        public string Description
        {
            // A fixed, human-readable label; SupportsProcess does not use it and matches a
            // differently formatted string instead.
            get { return "11.2.1 164522 DVD"; }
        }
        public string MD5
        {
            // A fixed 32-hex-digit string; nothing in this class reads it.
            get { return "8f1b01684c043626795234c28b3b5ae1"; }
        }
        public string VersionDescription
        {
            get { return "11.2.1f164522"; }
        }
        public DataManagment.FMObjectsMemoryAddresses MemoryAddresses
        {
            get { return memoryAddresses; }
            private set { memoryAddresses = value; }
        }

        #endregion ...

        #region ... Class VersionMemoryAddresses ...

        /// <summary>
        /// Holds all layout data for this one release; the constructor fills in all of it, and
        /// nothing here is computed.
        /// </summary>
        public class VersionMemoryAddresses : DataManagment.FMObjectsMemoryAddresses
        {
            #region ... Constructors ...

            public VersionMemoryAddresses()
            {
                PlayerValue = 32687996;
                StaffValue = 32684324;
                PlayerStaffValue = 33035796;
                GamerValue = 32734724;
                AgentValue = 33025588;
                LeagueOffsets.GROUP_COMPETITION_VALUE = 31786780;
                LeagueOffsets.NORMAL_COMPETITION_VALUE = 31744276;
                RightFinancesValue = 32680364;
                PlayerClauseOffsets.flagAppearenceMoney = 32967340;
                PlayerClauseOffsets.flagPlayerBuyBack = 32967268;
                PlayerClauseOffsets.flagSellOnClause = 31141988;

                // Each setFM_ call selects one record kind's field layout, and the kinds draw on
                // different releases: Knowledge, KitAndColours and Sponsor use 10_2_0, Gamer and
                // Team use 11_2_0, Club through Injury use 11_1_0, and the rest use 11_0_0.
                KnowledgeOffsets.setFM_10_2_0();
                KitAndColoursOffsets.setFM_10_2_0();
                SponsorOffsets.setFM_10_2_0();
                GamerOffsets.setFM_11_2_0();
                TeamOffsets.setFM_11_2_0();
                ClubOffsets.setFM_11_1_0();
                CountryOffsets.setFM_11_1_0();
                PlayerOffsets.setFM_11_1_0();
                InjuryOffsets.setFM_11_1_0();
                ContractOffsets.setFM_11_0_0();
                StaffOffsets.setFM_11_0_0();
                FinancialOffsets.setFM_11_0_0();
                PlayerClauseOffsets.setFM_11_0_0();
                LeagueOffsets.setFM_11_0_0();
                StadiumOffsets.setFM_11_0_0();
                TransferOffsets.setFM_11_0_0();
                PlayerStaffOffsets.setFM_11_0_0();
                AgentOffsets.setFM_11_0_0();
                TacticFamiliarityOffsets.setFM_11_0_0();

                // The common descriptor pattern is BytesToSkip 40, CountLength 4 and
                // BaseObjectOffset 0; each Address is set further down, so a descriptor is only
                // complete at the end of the constructor.
                Awards = new MemoryAddressAttribute();
                Awards.BytesToSkip = 40;
                Awards.CountLength = 4;
                Awards.BaseObjectOffset = 0;
                Agreement = new MemoryAddressAttribute();
                Agreement.BytesToSkip = 40;
                Agreement.CountLength = 4;
                Agreement.BaseObjectOffset = 0;
                Competitions = new MemoryAddressAttribute();
                Competitions.BytesToSkip = 40;
                Competitions.CountLength = 4;
                Competitions.BaseObjectOffset = 0;
                Club = new MemoryAddressAttribute();
                Club.BytesToSkip = 40;
                Club.CountLength = 4;
                Club.BaseObjectOffset = 0;
                Persons = new MemoryAddressAttribute();
                Persons.BytesToSkip = 40;
                Persons.CountLength = 4;
                Persons.BaseObjectOffset = 0;
                Team = new MemoryAddressAttribute();
                Team.BytesToSkip = 40;
                Team.CountLength = 4;
                Team.BaseObjectOffset = 0;
                Injury = new MemoryAddressAttribute();
                Injury.BytesToSkip = 40;
                Injury.CountLength = 4;
                Injury.BaseObjectOffset = 0;
                MediaSource = new MemoryAddressAttribute();
                MediaSource.BytesToSkip = 40;
                MediaSource.CountLength = 4;
                MediaSource.BaseObjectOffset = 0;
                LocalRegion = new MemoryAddressAttribute();
                LocalRegion.BytesToSkip = 40;
                LocalRegion.CountLength = 4;
                LocalRegion.BaseObjectOffset = 0;
                Weather = new MemoryAddressAttribute();
                Weather.BytesToSkip = 40;
                Weather.CountLength = 4;
                Weather.BaseObjectOffset = 0;
                // Player takes BytesToSkip 0 instead of 40 and, like the single-value entries
                // below, sets no BaseObjectOffset.
                Player = new MemoryAddressAttribute();
                Player.BytesToSkip = 0;
                Player.CountLength = 4;
                City = new MemoryAddressAttribute();
                City.BytesToSkip = 40;
                City.CountLength = 4;
                City.BaseObjectOffset = 0;
                Country = new MemoryAddressAttribute();
                Country.BytesToSkip = 40;
                Country.CountLength = 4;
                Country.BaseObjectOffset = 0;
                Continent = new MemoryAddressAttribute();
                Continent.BytesToSkip = 40;
                Continent.CountLength = 4;
                Continent.BaseObjectOffset = 0;
                Stadium = new MemoryAddressAttribute();
                Stadium.BytesToSkip = 40;
                Stadium.CountLength = 4;
                Stadium.BaseObjectOffset = 0;

                // The single-value entries keep BytesToSkip 0 except ActiveObject, which skips 72.
                CurrentDateTime = new MemoryAddressAttribute();
                CurrentDateTime.BytesToSkip = 0;
                CurrentDateTime.CountLength = 4;
                ActiveObject = new MemoryAddressAttribute();
                ActiveObject.BytesToSkip = 72;
                ActiveObject.CountLength = 4;
                RetireDates = new MemoryAddressAttribute();
                RetireDates.BytesToSkip = 0;
                RetireDates.CountLength = 4;
                TransfersInfo = new MemoryAddressAttribute();
                TransfersInfo.BytesToSkip = 0;
                TransfersInfo.CountLength = 4;
                TransfersDate = new MemoryAddressAttribute();
                TransfersDate.BytesToSkip = 0;
                TransfersDate.CountLength = 4;

                Language = new MemoryAddressAttribute();
                Language.BytesToSkip = 40;
                Language.CountLength = 4;
                Language.BaseObjectOffset = 0;
                LanguagesSpoken = new MemoryAddressAttribute();
                LanguagesSpoken.BytesToSkip = 0;
                LanguagesSpoken.CountLength = 4;
                // ClubsDebt is the only descriptor with an 8-byte CountLength, a BytesToSkip of 4
                // and LenghtAtSecondStep set.
                ClubsDebt = new MemoryAddressAttribute();
                ClubsDebt.BytesToSkip = 4;
                ClubsDebt.CountLength = 8;
                ClubsDebt.LenghtAtSecondStep = true;
                Training = new MemoryAddressAttribute();
                Training.BytesToSkip = 0;
                Training.CountLength = 4;

                // The list addresses sit in one block of 4-byte slots: City 39352676, Club
                // 39352680, Competitions 39352684, up to Agreement at 39352784, which is 108 bytes
                // or 27 slots above City.
                Agreement.Address = 39352784;
                Competitions.Address = 39352684;
                // Awards takes the slot below City, 12 bytes below Competitions, as in 10.2.
                Awards.Address = 39352672;
                Club.Address = 39352680;
                Persons.Address = 39352720;
                Team.Address = 39352768;
                Weather.Address = 39352772;
                City.Address = 39352676;
                Country.Address = 39352712;
                Continent.Address = 39352688;
                Injury.Address = 39352696;
                LocalRegion.Address = 39352708;
                MediaSource.Address = 39352740;
                Stadium.Address = 39352756;
                // CurrentDateTime is 39353112, 436 bytes above City; SupportsProcess depends on
                // this one address.
                CurrentDateTime.Address = 39353112;
                // A lower group runs from SaveGameOffset 36729352, a plain value rather than a
                // descriptor, up to TransfersDate 36799828.
                ActiveObject.Address = 36786332;
                ClubsDebt.Address = 36786656;
                SaveGameOffset = 36729352;
                RetireDates.Address = 36798032;
                TransfersInfo.Address = 36799776;
                TransfersDate.Address = 36799828;
                Language.Address = 39352704;
                // LanguagesSpoken at 39353136 sits 24 bytes above CurrentDateTime.
                LanguagesSpoken.Address = 39353136;
            }

            #endregion ...
        }

        #endregion ...

        /// <summary>
        /// Returns false on any mismatch rather than throwing; a null process or a null
        /// VersionDescription throws, though.
        /// </summary>
        public bool SupportsProcess(ProcessFunctions.GameProcess process)
        {
            // A case-sensitive whole-string match under the invariant culture; the expected text
            // uses the 'f' form, so the Description text '11.2.1 164522 DVD' would not match.
            if (!process.VersionDescription.Equals(VersionDescription, StringComparison.InvariantCulture))
                return false;

            // Runs second, so memory is read only for a matching build. The read goes through
            // ProcessManager, not through the process argument, so the check means something only
            // when ProcessManager reads the same game.
            DateTime dt = DataManagment.ProcessManager.ReadDateTime(MemoryAddresses.CurrentDateTime.Address);
            // Accepts only the years 2009 to 2199: a read that gives 2008 or 2200 returns false,
            // while 2011 returns true. A matching version string is therefore not enough; the
            // table must also point at a real date.
            if (dt.Year <= 2008 || dt.Year >= 2200)
                return false;

            return true;
        }
    }
}
