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
    class STEAM_11_3 : DataManagment.FMSupportedVersion
    {
        #region ... Variables ...

        /// <summary>
        /// Starts null and is assigned only in the constructor, through the private setter, so
        /// every instance owns its own table and is never null after construction.
        /// </summary>
        private DataManagment.FMObjectsMemoryAddresses memoryAddresses = null;

        #endregion ...

        #region ... Constructors ...

        public STEAM_11_3()
        {
            MemoryAddresses = new VersionMemoryAddresses();
        }

        #endregion ...

        #region ... Properties ...

        public string Description
        {
            // A fixed, human-readable label; SupportsProcess does not use it and matches a
            // differently formatted string instead.
            get { return "11.3.0 178533 STEAM/DIGITAL"; }
        }
        public string MD5
        {
            // A fixed 32-hex-digit string; nothing in this class reads it.
            get { return "d95320c4074d594bd4ec995d52c2820f"; }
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
                PlayerValue = 32758596;
                StaffValue = 32754924;
                PlayerStaffValue = 33107604;
                GamerValue = 32805372;
                AgentValue = 33097396;
                LeagueOffsets.GROUP_COMPETITION_VALUE = 31851812;
                LeagueOffsets.NORMAL_COMPETITION_VALUE = 31809300;
                RightFinancesValue = 32750964;
                PlayerClauseOffsets.flagAppearenceMoney = 33038972;
                PlayerClauseOffsets.flagPlayerBuyBack = 33038900;
                PlayerClauseOffsets.flagSellOnClause = 31205580;

                // Each setFM_ call selects one record kind's field layout from a given release:
                // Knowledge, KitAndColours and Sponsor use 10_2_0, Gamer and Team use 11_2_0, Club
                // through Injury use 11_1_0, and the rest use 11_0_0.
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
                // complete once the constructor ends.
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

                // The list addresses sit in one block of 4-byte slots: City 39688796, Club
                // 39688800, Competitions 39688804, up to Agreement at 39688904, which is 108 bytes
                // or 27 slots above City.
                Agreement.Address = 39688904;
                Competitions.Address = 39688804;
                // Awards takes the slot below City, 12 bytes below Competitions, as in 10.2.
                Awards.Address = 39688792;
                Club.Address = 39688800;
                Persons.Address = 39688840;
                Team.Address = 39688888;
                Weather.Address = 39688892;
                City.Address = 39688796;
                Country.Address = 39688832;
                Continent.Address = 39688808;
                Injury.Address = 39688816;
                LocalRegion.Address = 39688828;
                MediaSource.Address = 39688860;
                Stadium.Address = 39688876;
                // CurrentDateTime is 39689232, 436 bytes above City; it is the one address
                // SupportsProcess reads.
                CurrentDateTime.Address = 39689232;
                // A lower group runs from SaveGameOffset 36803312, a plain value rather than a
                // descriptor, up to TransfersDate 36873820.
                ActiveObject.Address = 36860324;
                ClubsDebt.Address = 36860648;
                SaveGameOffset = 36803312;
                RetireDates.Address = 36872024;
                TransfersInfo.Address = 36873768;
                TransfersDate.Address = 36873820;
                Language.Address = 39688824;
                // LanguagesSpoken at 39689256 sits 24 bytes above CurrentDateTime.
                LanguagesSpoken.Address = 39689256;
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
            // A case-sensitive whole-string match under the invariant culture. DVD_11_3 expects
            // the same '11.3.0f178533', so this test alone does not tell the two classes apart.
            // The date read at each class's own CurrentDateTime.Address is the only other test:
            // 39689232 here and 39697488 there.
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
