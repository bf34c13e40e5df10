/*
 * Describes build 11.1.1f158038 as a table of fixed memory locations. The constructor sets value
 * constants, offset layouts and entry settings, and SupportsProcess uses the table to check a
 * running process. STEAM_11_1_1 reports the same version string, so the date read through this
 * table is what lets SupportsProcess accept one of them and reject the other.
 */
using System;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Attributes;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.SupportedVersions
{
    /// <summary>
    /// Same layout choices as DVD_11_1; only the numbers differ.
    /// </summary>
    class DVD_11_1_1 : FMSupportedVersion
    {

       #region OBJECTS MEMORY ADDRESSES

        public class VersionMemoryAddresses : FMObjectsMemoryAddresses
        {
            public VersionMemoryAddresses()
            {
                // Each value constant and flag here is 72 above DVD_11_1 (PlayerValue 32552044 +
                // 72 = 32552116) and 4200 above STEAM_11_1_1, except flagSellOnClause, which is
                // 4144 above.
                PlayerValue = 32552116;
                StaffValue = 32548444;
                PlayerStaffValue = 32896684;
                GamerValue = 32585852;
                AgentValue = 32887796;

                LeagueOffsets.GROUP_COMPETITION_VALUE = 31694356;
                LeagueOffsets.NORMAL_COMPETITION_VALUE = 31651852;

                RightFinancesValue = 32544476;

                PlayerClauseOffsets.flagAppearenceMoney = 32829564;
                PlayerClauseOffsets.flagPlayerBuyBack = 32829492;
                PlayerClauseOffsets.flagSellOnClause = 31050620;


                // Layouts are picked by method name: 10.2.0 for three groups, 11.1.0 for four and
                // 11.0.0 for the rest, matching DVD_11_1.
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
                
                // Collection entries use BytesToSkip 40, CountLength 4 and BaseObjectOffset 0.
                // Entries with BytesToSkip 0 leave BaseObjectOffset unset.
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
                
               
                // Its BytesToSkip is 72 once the constructor finishes.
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

                // The only entry using CountLength 8, BytesToSkip 4 and LenghtAtSecondStep.
                ClubsDebt = new MemoryAddressAttribute();
                ClubsDebt.BytesToSkip = 4;
                ClubsDebt.CountLength = 8;
                ClubsDebt.LenghtAtSecondStep = true;

                Training = new MemoryAddressAttribute();
                Training.BytesToSkip = 0;
                Training.CountLength = 4;

                // Each address in this upper block is 32 above DVD_11_1 (Agreement 39248944 + 32 =
                // 39248976) and 4136 above STEAM_11_1_1. The slots stay 4 bytes apart, from Awards
                // at 39248864 up to Agreement.
                Agreement.Address = 39248976;
                Competitions.Address = 39248876;
                // Awards takes the slot below City, 12 bytes below Competitions, as in 10.2.
                Awards.Address = 39248864;
                Club.Address = 39248872;
                Persons.Address = 39248912;
                Team.Address = 39248960;
                Weather.Address = 39248964;
                City.Address = 39248868;
                Country.Address = 39248904;
                Continent.Address = 39248880;
                Injury.Address = 39248888;
                LocalRegion.Address = 39248900;
                MediaSource.Address= 39248932;
                Stadium.Address = 39248948;

                // Read by SupportsProcess; this is the entry that tells this build apart from
                // STEAM_11_1_1, which shares the version string.
                CurrentDateTime.Address = 39249304;

                // This lower region is each 32 above DVD_11_1 and 4096 above STEAM_11_1_1
                // (36682460 versus 36678364).
                ActiveObject.Address = 36682460;

                ClubsDebt.Address = 36682760;

                SaveGameOffset = 36626480;

                RetireDates.Address = 36694232;

                TransfersInfo.Address = 36695968;

                TransfersDate.Address = 36696020;

                Language.Address = 39248896;

                LanguagesSpoken.Address = 39249328;
            }
            
        }
        #endregion



        #region PROPERTIES

        /// <summary>
        /// Display label; matching uses VersionDescription and the date.
        /// </summary>
        public string Description { get { return "11.1.1 158038 DVD"; } }

        /// <summary>
        /// A single hash, unlike DVD_11_1, which reports two.
        /// </summary>
        public string MD5 { get { return "d435510223dc7b240e2fb5f963bd0da0"; } }

        /// <summary>
        /// Identical to STEAM_11_1_1's string, so this check alone cannot separate the two builds.
        /// </summary>
        public string VersionDescription { get { return "11.1.1f158038"; } }

        /// <summary>
        /// Returns false if the version string differs or if the game date read through this table
        /// falls outside 2009 to 2199.
        /// </summary>
        public bool SupportsProcess(FMRTE_Framework.ProcessFunctions.GameProcess process)
        {
            if (!process.VersionDescription.Equals(VersionDescription, StringComparison.InvariantCulture))
                return false;

            // Needs MemoryAddresses, which the constructor assigns before any call can happen.
            DateTime ddd = ProcessManager.ReadDateTime(MemoryAddresses.CurrentDateTime.Address);

            // Only 2009 through 2199 count as a match: 2011 passes, 2008 and 2200 fail.
            if (ddd.Year <= 2008 || ddd.Year >= 2200)
                return false;

            return true;
        }

        public FMObjectsMemoryAddresses MemoryAddresses { get; private set; }
        

        #endregion


        
        /// <summary>
        /// Builds the table at construction; MemoryAddresses is assigned nowhere else.
        /// </summary>
        public DVD_11_1_1()
        {
            MemoryAddresses = new VersionMemoryAddresses();
        }
    }
}
