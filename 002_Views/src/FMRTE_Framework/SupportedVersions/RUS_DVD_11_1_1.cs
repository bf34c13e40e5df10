/*
 * Describes one game build to the framework through fixed description, hash and version strings,
 * plus a table of memory addresses and offsets built once in the constructor. SupportsProcess
 * first matches the process version string, then reads the in-game date at the table's
 * CurrentDateTime address to confirm the layout fits. The nested VersionMemoryAddresses
 * constructor fills that table: it assigns build-specific numbers, borrows offset sets from older
 * builds through setFM_ calls, creates a read descriptor for each object kind and then sets their
 * addresses.
 */
using FMRTE_Framework.Attributes;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;
using FMRTE_Framework.ProcessFunctions;
using System;

namespace FMRTE_Framework.SupportedVersions
{
    class RUS_DVD_11_1_1 : FMSupportedVersion
    {
        /// <summary>
        /// Backing field for MemoryAddresses; only the constructor assigns it, through the private
        /// setter.
        /// </summary>
        private FMObjectsMemoryAddresses memoryAddresses;
        public RUS_DVD_11_1_1()
        {
            // Building the table here means MemoryAddresses is set before SupportsProcess reads
            // CurrentDateTime from it.
            MemoryAddresses = new VersionMemoryAddresses();
        }


        public string Description
        {
            get
            {
                return "11.1.1 158213 DVD";
            }
        }
        public string MD5
        {
            get
            {
                return "b80e0d8c7f9794aef15d4b9d02d82282";
            }
        }
        public string VersionDescription
        {
            get { return "11.1.1f158213"; }
        }

        /// <summary>
        /// Accepts a process only if both checks pass; a null process throws on its first member
        /// access. Example: version "11.1.1f158213" with a game year of 2011 returns true, while
        /// the same version with year 2008 or 2200 returns false.
        /// </summary>
        public bool SupportsProcess(GameProcess process)
        {
            // InvariantCulture comparison is case-sensitive, so "11.1.1F158213" does not match.
            if (!process.VersionDescription.Equals(VersionDescription, StringComparison.InvariantCulture))
                return false;
            else
            {
                // The date is read through the static ProcessManager, not through the process
                // argument, at the address this build's table holds.
                DateTime gameTime = ProcessManager.ReadDateTime(MemoryAddresses.CurrentDateTime.Address);
                // Any year from 2009 to 2199 passes; a date outside that range means the address
                // does not hold a plausible game date, so the layout is rejected even though the
                // version string matched.
                if (gameTime.Year <= 2008
                    || gameTime.Year >= 2200)
                    return false;
                else
                    return true;
            }
        }
        public FMObjectsMemoryAddresses MemoryAddresses
        {
            get { return memoryAddresses; }
            private set { memoryAddresses = value; }
        }

        /// <summary>
        /// Mixes offset sets from three builds: Knowledge, KitAndColours and Sponsor come from
        /// 10.2.0; Club, Country, Player and Injury from 11.1.0; the rest from 11.0.0.
        /// </summary>
        public class VersionMemoryAddresses : FMObjectsMemoryAddresses
        {
            public VersionMemoryAddresses() : base()
            {

                PlayerValue = 32552132;
                StaffValue = 32548460;
                PlayerStaffValue = 32896700;
                GamerValue = 32585868;
                AgentValue = 32887812;
                // LeagueOffsets and PlayerClauseOffsets get these fields before their setFM_11_0_0
                // calls further down.
                LeagueOffsets.GROUP_COMPETITION_VALUE = 31694372;
                LeagueOffsets.NORMAL_COMPETITION_VALUE = 31651868;
                RightFinancesValue = 32544492;
                PlayerClauseOffsets.flagAppearenceMoney = 32829580;
                PlayerClauseOffsets.flagPlayerBuyBack = 32829508;
                PlayerClauseOffsets.flagSellOnClause = 31050628;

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
                TacticFamiliarityOffsets.setFM_11_0_0();

                // Descriptors for object collections share BytesToSkip 40, CountLength 4 and
                // BaseObjectOffset 0; single-value entries such as CurrentDateTime use BytesToSkip
                // 0 and leave BaseObjectOffset unset.
                Awards = new MemoryAddressAttribute() { BytesToSkip = 40, CountLength = 4, BaseObjectOffset = 0 };
                Agreement = new MemoryAddressAttribute() { BytesToSkip = 40, CountLength = 4, BaseObjectOffset = 0 };
                Competitions = new MemoryAddressAttribute() { BytesToSkip = 40, CountLength = 4, BaseObjectOffset = 0 };
                Club = new MemoryAddressAttribute() { BytesToSkip = 40, CountLength = 4, BaseObjectOffset = 0 };
                Persons = new MemoryAddressAttribute() { BytesToSkip = 40, CountLength = 4, BaseObjectOffset = 0 };
                Team = new MemoryAddressAttribute() { BytesToSkip = 40, CountLength = 4, BaseObjectOffset = 0 };
                Injury = new MemoryAddressAttribute() { BytesToSkip = 40, CountLength = 4, BaseObjectOffset = 0 };
                MediaSource = new MemoryAddressAttribute() { BytesToSkip = 40, CountLength = 4, BaseObjectOffset = 0 };
                LocalRegion = new MemoryAddressAttribute() { BytesToSkip = 40, CountLength = 4, BaseObjectOffset = 0 };
                Weather = new MemoryAddressAttribute() { BytesToSkip = 40, CountLength = 4, BaseObjectOffset = 0 };
                // Player and Training get no Address in this constructor.
                Player = new MemoryAddressAttribute() { BytesToSkip = 0, CountLength = 4 };
                City = new MemoryAddressAttribute() { BytesToSkip = 40, CountLength = 4, BaseObjectOffset = 0 };
                Country = new MemoryAddressAttribute() { BytesToSkip = 40, CountLength = 4, BaseObjectOffset = 0 };
                Continent = new MemoryAddressAttribute() { BytesToSkip = 40, CountLength = 4, BaseObjectOffset = 0 };
                Stadium = new MemoryAddressAttribute() { BytesToSkip = 40, CountLength = 4, BaseObjectOffset = 0 };
                CurrentDateTime = new MemoryAddressAttribute() { BytesToSkip = 0, CountLength = 4 };
                ActiveObject = new MemoryAddressAttribute() { BytesToSkip = 0, CountLength = 4 };
                RetireDates = new MemoryAddressAttribute() { BytesToSkip = 0, CountLength = 4 };
                TransfersInfo = new MemoryAddressAttribute() { BytesToSkip = 0, CountLength = 4 };
                TransfersDate = new MemoryAddressAttribute() { BytesToSkip = 0, CountLength = 4 };
                Language = new MemoryAddressAttribute() { BytesToSkip = 40, CountLength = 4, BaseObjectOffset = 0 };
                LanguagesSpoken = new MemoryAddressAttribute() { BytesToSkip = 0, CountLength = 4 };
                // The only descriptor with an 8-byte count, a 4-byte skip and LenghtAtSecondStep
                // set.
                ClubsDebt = new MemoryAddressAttribute() { BytesToSkip = 4, CountLength = 8, LenghtAtSecondStep = true };
                Training = new MemoryAddressAttribute() { BytesToSkip = 0, CountLength = 4 };

                // Has to come after ActiveObject is created above; set earlier, the 72 would be
                // lost when the new descriptor replaced the object.
                ActiveObject.BytesToSkip = 72;

                // pointers
                Agreement.Address = 0x0256E450;
                // The collection pointers lie between 0x0256E3E0 and 0x0256E450, mostly 4 bytes
                // apart; for example City 0x0256E3E4, Club 0x0256E3E8 and Competitions 0x0256E3EC.
                Competitions.Address = 0x0256E3EC;
                // Awards takes the slot below City, 12 bytes below Competitions, as in 10.2.
                Awards.Address = 0x0256E3E0;
                Club.Address = 0x0256E3E8;
                Persons.Address = 0x0256E410;
                Team.Address = 0x0256E440;
                Weather.Address = 0x0256E444;
                City.Address = 0x0256E3E4;
                Country.Address = 0x0256E408;
                Continent.Address = 0x0256E3F0;
                Injury.Address = 0x0256E3F8;
                LocalRegion.Address = 0x0256E404;
                MediaSource.Address = 0x0256E424;
                Stadium.Address = 0x0256E434;
                // SupportsProcess reads this address, so changing it changes which processes this
                // build accepts.
                CurrentDateTime.Address = 0x0256E598;
                ActiveObject.Address = 0x022FBADC;
                ClubsDebt.Address = 0x022FBC08;
                // A plain number on the base class, not a descriptor, so it has no skip or count
                // settings.
                SaveGameOffset = 0x022EE030;
                RetireDates.Address = 0x022FE8D8;
                TransfersInfo.Address = 0x022FEFA0;
                TransfersDate.Address = 0x022FEFD4;
                Language.Address = 0x0256E400;
                LanguagesSpoken.Address = 0x0256E5B0;
            }
        }
    }
}
