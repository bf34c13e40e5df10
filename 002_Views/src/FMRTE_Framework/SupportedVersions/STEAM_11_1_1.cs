/*
 * Describes the STEAM build of version 11.1.1f158038 as a table of fixed memory locations. The
 * constructor fills the table, and SupportsProcess matches a process by version string and then by
 * a plausible date read through that table. DVD_11_1_1 reports the same string, so the date at
 * this build's CurrentDateTime address is what decides between them.
 */
using System;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Attributes;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.SupportedVersions
{
    /// <summary>
    /// Shares every layout choice and entry setting with DVD_11_1_1; only the numbers differ.
    /// </summary>
    class STEAM_11_1_1 : FMSupportedVersion
    {

       #region OBJECTS MEMORY ADDRESSES

        public class VersionMemoryAddresses : FMObjectsMemoryAddresses
        {
            public VersionMemoryAddresses()
            {
                // Each value constant is 4200 below DVD_11_1_1 (32552116 − 4200 = 32547916), as
                // are the two competition values and the first two flags.
                PlayerValue = 32547916;
                StaffValue = 32544244;
                PlayerStaffValue = 32892484;
                GamerValue = 32581652;
                AgentValue = 32883596;

                LeagueOffsets.GROUP_COMPETITION_VALUE = 31690156;
                LeagueOffsets.NORMAL_COMPETITION_VALUE = 31647652;

                RightFinancesValue = 32540276;

                PlayerClauseOffsets.flagAppearenceMoney = 32825364;
                PlayerClauseOffsets.flagPlayerBuyBack = 32825292;
                // This flag is 4144 below DVD_11_1_1 (31050620 − 4144 = 31046476), not 4200 like
                // the rest of its group.
                PlayerClauseOffsets.flagSellOnClause = 31046476;


                // Layout per group: setFM_10_2_0 for three, setFM_11_1_0 for four and setFM_11_0_0
                // for the rest.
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
                
                // Collection entries share BytesToSkip 40, CountLength 4 and BaseObjectOffset 0.
                // Entries set with BytesToSkip 0 do not set BaseObjectOffset.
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
                ActiveObject.BytesToSkip = 0;
                ActiveObject.CountLength = 4;
                ActiveObject.BytesToSkip = 72; //72 = 0x48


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

                // The only entry with CountLength 8, BytesToSkip 4 and LenghtAtSecondStep.
                ClubsDebt = new MemoryAddressAttribute();
                ClubsDebt.BytesToSkip = 4;
                ClubsDebt.CountLength = 8;
                ClubsDebt.LenghtAtSecondStep = true;

                Training = new MemoryAddressAttribute();
                Training.BytesToSkip = 0;
                Training.CountLength = 4;

                // Each address in this upper block is 4136 below DVD_11_1_1 (39248976 − 4136 =
                // 39244840), keeping the same 4-byte spacing from Awards up to Agreement.
                Agreement.Address = 39244840;
                Competitions.Address = 39244740;
                // Awards takes the slot below City, 12 bytes below Competitions, as in 10.2.
                Awards.Address = 39244728;
                Club.Address = 39244736;
                Persons.Address = 39244776;
                Team.Address = 39244824;
                Weather.Address = 39244828;
                City.Address = 39244732;
                Country.Address = 39244768;
                Continent.Address = 39244744;
                Injury.Address = 39244752;
                LocalRegion.Address = 39244764;
                MediaSource.Address= 39244796;
                Stadium.Address = 39244812;

                // SupportsProcess reads the date here; it is the check that tells this build apart
                // from DVD_11_1_1.
                CurrentDateTime.Address = 39245168;

                // This address, ClubsDebt, SaveGameOffset, RetireDates and both transfer addresses
                // are each 4096 below DVD_11_1_1, a different shift from the upper block.
                ActiveObject.Address = 36678364;

                ClubsDebt.Address = 36678664;

                SaveGameOffset = 36622384;

                RetireDates.Address = 36690136;

                TransfersInfo.Address = 36691872;

                TransfersDate.Address = 36691924;

                Language.Address = 39244760;

                LanguagesSpoken.Address = 39245192;
            }
            
        }
        #endregion



        #region PROPERTIES

        /// <summary>
        /// Display label only.
        /// </summary>
        public string Description { get { return "11.1.1 158038 STEAM"; } }

        /// <summary>
        /// Single hash, as in DVD_11_1_1.
        /// </summary>
        public string MD5 { get { return "8c2d1886ab6a3c73d14f857f2780f594"; } }

        /// <summary>
        /// Same string as DVD_11_1_1, so the date check below has to decide the match.
        /// </summary>
        public string VersionDescription { get { return "11.1.1f158038"; } }


        /// <summary>
        /// Checks the version string first, then the date read through this table. A false from
        /// either check rejects the process; the process argument is used only for its string.
        /// </summary>
        public bool SupportsProcess(FMRTE_Framework.ProcessFunctions.GameProcess process)
        {
            if (!process.VersionDescription.Equals(VersionDescription, StringComparison.InvariantCulture))
                return false;

            // Relies on MemoryAddresses, which is assigned in the constructor.
            DateTime ddd = ProcessManager.ReadDateTime(MemoryAddresses.CurrentDateTime.Address);

            // Accepts years 2009 through 2199 only: 2012 passes, while 2008 and 2200 return false.
            if (ddd.Year <= 2008 || ddd.Year >= 2200)
                return false;


            return true;
        }

        public FMObjectsMemoryAddresses MemoryAddresses { get; private set; }
        

        #endregion


        
        /// <summary>
        /// The table is built eagerly here and MemoryAddresses is assigned nowhere else.
        /// </summary>
        public STEAM_11_1_1()
        {
            MemoryAddresses = new VersionMemoryAddresses();
        }
    }
}
