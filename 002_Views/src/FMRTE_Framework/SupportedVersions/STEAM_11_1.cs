/*
 * Describes one game build: it recognises a running process by its version string and a plausible
 * in-game date, and supplies the memory addresses used to read it. Constructing it builds
 * VersionMemoryAddresses, whose constructor fills the address table and also rewrites the static
 * offset classes. Those process-wide settings therefore change as soon as an instance is created,
 * before any process is checked. SupportsProcess depends on that table being in place, because it
 * reads the date at CurrentDateTime.Address.
 */
using System;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Attributes;
using FMRTE_Framework.ProcessFunctions;
using FMRTE_Framework.Offsets;
using FMRTE_Framework.GameObjects;

namespace FMRTE_Framework.SupportedVersions
{
    internal class STEAM_11_1 : FMSupportedVersion
    {
        /// <summary>
        /// Backing field for MemoryAddresses; assigned once, in the constructor, through the
        /// private setter.
        /// </summary>
        private FMObjectsMemoryAddresses memoryAddresses;

        public STEAM_11_1()
        {
            // Must run before SupportsProcess is called, since that method reads
            // CurrentDateTime.Address from this table.
            this.MemoryAddresses = new VersionMemoryAddresses();
        }

        public string Description
        {
            get { return "11.1.0.157094 STEAM"; }
        }

        public string MD5
        {
            get { return "38eea5edd843a0dc7191725322220488"; }
        }
        public string VersionDescription
        {
            get { return "11.1.0f157094"; }
        }

        /// <summary>
        /// Rejects on a version-string mismatch before touching memory; only a match leads to the
        /// date read. The year must be 2009 to 2199: a read giving 2008 or 2200 fails and one
        /// giving 2011 passes, so a matching string with an implausible date in that slot is still
        /// refused.
        /// </summary>
        public bool SupportsProcess(GameProcess process)
        {
            if (!process.VersionDescription.Equals(VersionDescription, StringComparison.InvariantCulture)) return false;
            DateTime dt = ProcessManager.ReadDateTime(MemoryAddresses.CurrentDateTime.Address);

            if (dt.Year <= 2008 || dt.Year >= 2200) return false;
            return true;
        }

        public FMObjectsMemoryAddresses MemoryAddresses
        {
            get { return memoryAddresses; }
            private set { memoryAddresses = value; }
        }

        /// <summary>
        /// All values are set in the constructor; the class adds no members of its own.
        /// </summary>
        public class VersionMemoryAddresses : FMObjectsMemoryAddresses
        {
            public VersionMemoryAddresses()
            {
                PlayerValue = (32547844);
                StaffValue = (32544172);
                PlayerStaffValue = (32892412);
                GamerValue = (32581580);
                AgentValue = (32883524);

                // Assigns static fields of LeagueOffsets directly, which affects every user of
                // that class, not only this instance.
                LeagueOffsets.GROUP_COMPETITION_VALUE = (31690084);
                LeagueOffsets.NORMAL_COMPETITION_VALUE = (31647580);

                RightFinancesValue = (32540204);

                // These three flags replace the initial values in PlayerClauseOffsets; the later
                // PlayerClauseOffsets.setFM_11_0_0 call leaves them as set here.
                PlayerClauseOffsets.flagAppearenceMoney = (32825292);
                PlayerClauseOffsets.flagPlayerBuyBack = (32825220);
                PlayerClauseOffsets.flagSellOnClause = (31046404);

                // Each offset class is set from one layout: three use 10.2.0, four use 11.1.0 and
                // the rest use 11.0.0.
                KnowledgeOffsets.setFM_10_2_0();
                KitAndColoursOffsets.setFM_10_2_0();
                SponsorOffsets.setFM_10_2_0();
                ClubOffsets.setFM_11_1_0();
                CountryOffsets.setFM_11_1_0();
                PlayerOffsets.setFM_11_1_0();
                InjuryOffsets.setFM_11_1_0();
                ContractOffsets.setFM_11_0_0();
                TeamOffsets.setFM_11_0_0();
                StaffOffsets.setFM_11_0_0();
                FinancialOffsets.setFM_11_0_0();
                PlayerClauseOffsets.setFM_11_0_0();
                GamerOffsets.setFM_11_0_0();

                LeagueOffsets.setFM_11_0_0();
                StadiumOffsets.setFM_11_0_0();
                TransferOffsets.setFM_11_0_0();
                PlayerStaffOffsets.setFM_11_0_0();
                AgentOffsets.setFM_11_0_0();
                //formacao
                TacticFamiliarityOffsets.setFM_11_0_0();

                // Most collection entries share the same shape: 0x28 (40) bytes to skip, a 4-byte
                // count and a base offset of 0. Their addresses are assigned further down.
                Awards = new MemoryAddressAttribute();
                Awards.BytesToSkip = 0x28;
                Awards.CountLength = 4;
                Awards.BaseObjectOffset = 0;

                Agreement = new MemoryAddressAttribute();
                Agreement.BytesToSkip = 0x28;
                Agreement.CountLength = 4;
                Agreement.BaseObjectOffset = 0;

                Competitions = new MemoryAddressAttribute();
                Competitions.BytesToSkip = 0x28;
                Competitions.CountLength = 4;
                Competitions.BaseObjectOffset = 0;

                Club = new MemoryAddressAttribute();
                Club.BytesToSkip = 0x28;
                Club.CountLength = 4;
                Club.BaseObjectOffset = 0;

                Persons = new MemoryAddressAttribute();
                Persons.BytesToSkip = 0x28;
                Persons.CountLength = 4;
                Persons.BaseObjectOffset = 0;

                Team = new MemoryAddressAttribute();
                Team.BytesToSkip = 0x28;
                Team.CountLength = 4;
                Team.BaseObjectOffset = 0;

                Injury = new MemoryAddressAttribute();
                Injury.BytesToSkip = 0x28;
                Injury.CountLength = 4;
                Injury.BaseObjectOffset = 0;

                MediaSource = new MemoryAddressAttribute();
                MediaSource.BytesToSkip = 0x28;
                MediaSource.CountLength = 4;
                MediaSource.BaseObjectOffset = 0;

                LocalRegion = new MemoryAddressAttribute();
                LocalRegion.BytesToSkip = 0x28;
                LocalRegion.CountLength = 4;
                LocalRegion.BaseObjectOffset = 0;

                Weather = new MemoryAddressAttribute();
                Weather.BytesToSkip = 0x28;
                Weather.CountLength = 4;
                Weather.BaseObjectOffset = 0;

                // Unlike the entries above, Player skips no bytes and leaves BaseObjectOffset at
                // its default.
                Player = new MemoryAddressAttribute();
                Player.BytesToSkip = 0;
                Player.CountLength = 4;

                City = new MemoryAddressAttribute();
                City.BytesToSkip = 0x28;
                City.CountLength = 4;
                City.BaseObjectOffset = 0;

                Country = new MemoryAddressAttribute();
                Country.BytesToSkip = 0x28;
                Country.CountLength = 4;
                Country.BaseObjectOffset = 0;

                Continent = new MemoryAddressAttribute();
                Continent.BytesToSkip = 0x28;
                Continent.CountLength = 4;
                Continent.BaseObjectOffset = 0;

                Stadium = new MemoryAddressAttribute();
                Stadium.BytesToSkip = 0x28;
                Stadium.CountLength = 4;
                Stadium.BaseObjectOffset = 0;

                CurrentDateTime = new MemoryAddressAttribute();
                CurrentDateTime.BytesToSkip = 0;
                CurrentDateTime.CountLength = 4;

                // BytesToSkip starts at 0 here but is replaced by 0x48 further down, so the final
                // value is 72.
                ActiveObject = new MemoryAddressAttribute();
                ActiveObject.BytesToSkip = 0;
                ActiveObject.CountLength = 0x4;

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
                Language.BytesToSkip = 0x28;
                Language.CountLength = 4;
                Language.BaseObjectOffset = 0;

                LanguagesSpoken = new MemoryAddressAttribute();
                LanguagesSpoken.BytesToSkip = 0;
                LanguagesSpoken.CountLength = 4;

                // ClubsDebt is the only entry with an 8-byte count and LenghtAtSecondStep set, and
                // it skips 4 bytes instead of 0x28.
                ClubsDebt = new MemoryAddressAttribute();
                ClubsDebt.BytesToSkip = 0x04;
                ClubsDebt.CountLength = 8;
                ClubsDebt.LenghtAtSecondStep = true;

                Training = new MemoryAddressAttribute();
                Training.BytesToSkip = 0;
                Training.CountLength = 4;

                ActiveObject.BytesToSkip = (0x48);

                // These addresses sit in adjacent 4-byte slots: City 39244700, Club 39244704,
                // Competitions 39244708 and Continent 39244712, each 4 above the last.
                Competitions.Address = (39244708);
                // Awards takes the slot below City, 12 bytes below Competitions, as in 10.2.
                Awards.Address = (39244696);
                Club.Address = (39244704);
                Persons.Address = (39244744);
                Team.Address = (39244792);
                Weather.Address = (39244796);
                City.Address = (39244700);
                Country.Address = (39244736);
                Continent.Address = (39244712);
                Injury.Address = (39244720);
                LocalRegion.Address = (39244732);
                MediaSource.Address = (39244764);
                Stadium.Address = (39244780);

                // The date slot that SupportsProcess reads to check the year.
                CurrentDateTime.Address = (39245136);

                ActiveObject.Address = (36678332);
                // Overwritten below by 36678632; only the last assignment takes effect.
                ClubsDebt.Address = (128174268);

                // A plain integer, not a MemoryAddressAttribute, so it carries no skip or count
                // settings.
                SaveGameOffset = 36622352;

                Agreement.Address = (39244808);

                RetireDates.Address = (36690104);
                TransfersInfo.Address = (36691840);
                TransfersDate.Address = (36691892);

                Language.Address = (39244728);
                LanguagesSpoken.Address = (39245160);
                // This later value, not the one assigned above, is what ClubsDebt.Address holds
                // once the constructor finishes.
                ClubsDebt.Address = (36678632);
            }
        }
    }
}
