/*
 * Maps one game release onto the editor's memory layout and decides whether a running game process
 * is that release. The constructor builds one VersionMemoryAddresses table and keeps it behind
 * MemoryAddresses. That table fixes the field layout for each kind of record, the list descriptors
 * and the absolute addresses. SupportsProcess uses the same table: once the version string
 * matches, it reads the in-game date at CurrentDateTime.Address and accepts only a plausible year.
 */
using System;
using FMRTE_Framework.Offsets;
using FMRTE_Framework.Attributes;

namespace FMRTE_Framework.SupportedVersions
{
    class DVD_11_3 : DataManagment.FMSupportedVersion
    {
        #region ... Variables ...

        /// <summary>
        /// Starts null and is assigned only in the constructor, through the private setter, so
        /// every instance owns its own table and is never null after construction.
        /// </summary>
        private DataManagment.FMObjectsMemoryAddresses memoryAddresses = null;

        #endregion ...

        #region ... Constructors ...

        public DVD_11_3()
        {
            MemoryAddresses = new VersionMemoryAddresses();
        }

        #endregion ...

        #region ... Properties ...

        public string Description
        {
            // A fixed, human-readable label; SupportsProcess does not use it and matches a
            // differently formatted string instead.
            get { return "11.3.0 178533 DVD"; }
        }
        public string MD5
        {
            // A fixed 32-hex-digit string; nothing in this class reads it.
            get { return "d133dab97ac731987e554ce5757a274f"; }
        }
        public string VersionDescription
        {
            get { return "11.3.0f178533"; }
        }
        public DataManagment.FMObjectsMemoryAddresses MemoryAddresses
        {
            get { return memoryAddresses; }
            private set { memoryAddresses = value; }
        }

        #endregion ...

        #region ... Class VersionMemoryAddresses ...

        /// <summary>
        /// Holds all layout data for this release; the constructor fills in all of it, and nothing
        /// here is computed.
        /// </summary>
        public class VersionMemoryAddresses : DataManagment.FMObjectsMemoryAddresses
        {
            #region ... Constructors ...

            public VersionMemoryAddresses()
            {
                PlayerValue = 32762820;
                StaffValue = 32759148;
                PlayerStaffValue = 33111828;
                GamerValue = 32809596;
                AgentValue = 33101620;
                LeagueOffsets.GROUP_COMPETITION_VALUE = 31856036;
                LeagueOffsets.NORMAL_COMPETITION_VALUE = 31813524;
                RightFinancesValue = 32755188;
                PlayerClauseOffsets.flagAppearenceMoney = 33043196;
                PlayerClauseOffsets.flagPlayerBuyBack = 33043124;
                PlayerClauseOffsets.flagSellOnClause = 31209740;

                // Each setFM_ call selects one record kind's field layout from a given release;
                // this is the same mix as in STEAM_11_3. Only the plain values and the addresses
                // differ from that class.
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
                // BaseObjectOffset 0; each Address is set further down.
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

                // The list block keeps the layout used in STEAM_11_3, shifted up by a fixed
                // amount: City 39697052 is 8256 above 39688796, and Agreement 39697160 is likewise
                // 8256 above 39688904. Agreement is still 108 bytes above City.
                Agreement.Address = 39697160;
                Competitions.Address = 39697060;
                // Awards takes the slot below City, 12 bytes below Competitions, as in 10.2.
                Awards.Address = 39697048;
                Club.Address = 39697056;
                Persons.Address = 39697096;
                Team.Address = 39697144;
                Weather.Address = 39697148;
                City.Address = 39697052;
                Country.Address = 39697088;
                Continent.Address = 39697064;
                Injury.Address = 39697072;
                LocalRegion.Address = 39697084;
                MediaSource.Address = 39697116;
                Stadium.Address = 39697132;
                // CurrentDateTime is 39697488, again 436 bytes above City; it is the one address
                // SupportsProcess reads.
                CurrentDateTime.Address = 39697488;
                // The lower group shifts by a different amount than the list block: SaveGameOffset
                // 36811536 is 8224 above 36803312. The group runs up to TransfersDate 36882044.
                ActiveObject.Address = 36868548;
                ClubsDebt.Address = 36868872;
                SaveGameOffset = 36811536;
                RetireDates.Address = 36880248;
                TransfersInfo.Address = 36881992;
                TransfersDate.Address = 36882044;
                Language.Address = 39697080;
                // LanguagesSpoken at 39697512 sits 24 bytes above CurrentDateTime.
                LanguagesSpoken.Address = 39697512;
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
            // STEAM_11_3 expects the same '11.3.0f178533', so this case-sensitive
            // invariant-culture match alone cannot tell the two apart. The date read at this
            // table's CurrentDateTime.Address is the only other test.
            if (!process.VersionDescription.Equals(VersionDescription, StringComparison.InvariantCulture))
                return false;

            // Runs second, so memory is read only for a matching build. The read goes through
            // ProcessManager, not through the process argument, so the check means something only
            // when ProcessManager reads the same game.
            DateTime dt = DataManagment.ProcessManager.ReadDateTime(MemoryAddresses.CurrentDateTime.Address);
            // Accepts only the years 2009 to 2199: a read that gives 2008 or 2200 returns false,
            // while 2011 returns true.
            if (dt.Year <= 2008 || dt.Year >= 2200)
                return false;

            return true;
        }
    }
}
