/*
 * Describes one build of the target game process as fixed memory locations. The nested table's
 * constructor sets per-object value constants, picks a layout for each offset group, and records
 * where each entry sits. The outer class exposes that table with identifying strings.
 * SupportsProcess reads the game date through the table, so it depends on the constructor having
 * built the table first.
 */
using System;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Attributes;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.SupportedVersions
{
    /// <summary>
    /// Descriptor for version string 11.1.0f157094; the two 11.1.1 descriptors follow the same
    /// shape with shifted numbers.
    /// </summary>
    class DVD_11_1 : FMSupportedVersion
    {

       #region OBJECTS MEMORY ADDRESSES

        /// <summary>
        /// Every value here is a constant, so a new build needs new numbers, not new code.
        /// </summary>
        public class VersionMemoryAddresses : FMObjectsMemoryAddresses
        {
            public VersionMemoryAddresses()
            {
                // These value constants and the three flags below are each 72 lower than in
                // DVD_11_1_1 (PlayerValue 32552044 versus 32552116), so the whole group moved
                // together.
                PlayerValue = 32552044;
                StaffValue = 32548372;
                PlayerStaffValue = 32896612;
                GamerValue = 32585780;
                AgentValue = 32887724;

                LeagueOffsets.GROUP_COMPETITION_VALUE = 31694284;
                LeagueOffsets.NORMAL_COMPETITION_VALUE = 31651780;

                RightFinancesValue = 32544404;

                PlayerClauseOffsets.flagAppearenceMoney = 32829492;
                PlayerClauseOffsets.flagPlayerBuyBack = 32829420;
                PlayerClauseOffsets.flagSellOnClause = 31050548;


                // Each offset group gets its layout from the method called on it: three groups
                // keep setFM_10_2_0, four use setFM_11_1_0, the rest use setFM_11_0_0. Moving one
                // group to another layout means changing only its call.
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
                
                // Awards through Stadium, plus Language, share BytesToSkip 40, CountLength 4 and
                // BaseObjectOffset 0. Entries set with BytesToSkip 0, such as Player and
                // CurrentDateTime, set no BaseObjectOffset.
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

                // ClubsDebt is the only entry with CountLength 8, BytesToSkip 4 and
                // LenghtAtSecondStep set.
                ClubsDebt = new MemoryAddressAttribute();
                ClubsDebt.BytesToSkip = 4;
                ClubsDebt.CountLength = 8;
                ClubsDebt.LenghtAtSecondStep = true;

                Training = new MemoryAddressAttribute();
                Training.BytesToSkip = 0;
                Training.CountLength = 4;

                // These addresses are 4-byte slots in one block, from Awards at 39248832 to
                // Agreement at 39248944, 112 bytes apart. In DVD_11_1_1 each one, like
                // CurrentDateTime and LanguagesSpoken, is 32 higher.
                Agreement.Address = 39248944;
                Competitions.Address = 39248844;
                // Awards takes the slot below City, 12 bytes below Competitions, as in 10.2.
                Awards.Address = 39248832;
                Club.Address = 39248840;
                Persons.Address = 39248880;
                Team.Address = 39248928;
                Weather.Address = 39248932;
                City.Address = 39248836;
                Country.Address = 39248872;
                Continent.Address = 39248848;
                Injury.Address = 39248856;
                LocalRegion.Address = 39248868;
                MediaSource.Address= 39248900;
                Stadium.Address = 39248916;

                // SupportsProcess reads its date here, so a wrong value makes this build fail to
                // match even when the version string agrees.
                CurrentDateTime.Address = 39249272;

                // This address, SaveGameOffset, ClubsDebt, RetireDates and both transfer addresses
                // form a lower region, each also 32 below its DVD_11_1_1 value.
                ActiveObject.Address = 36682428;

                SaveGameOffset = 36626448;

                RetireDates.Address = 36694200;

                TransfersInfo.Address = 36695936;

                TransfersDate.Address = 36695988;

                Language.Address = 39248864;

                LanguagesSpoken.Address = 39249296;

                ClubsDebt.Address = 36682728;
            }
            
        }
        #endregion


        #region MEMBERS

        /// <summary>
        /// MD5 reports both hashes.
        /// </summary>
        string md5_1 = "0eca6ca2db3a4890c2023ed5dd135cd6";
        string md5_2 = "16d0707b32834922b80f96395d91bccf";

        #endregion


        #region PROPERTIES

        public string Description { get { return "11.1.0.157094 DVD"; } }

        /// <summary>
        /// Joined as md5_1 + " - " + md5_2, so 32 + 3 + 32 = 67 characters.
        /// </summary>
        public string MD5 { get { return md5_1 + " - " + md5_2; } }

        /// <summary>
        /// Must equal the process's VersionDescription exactly before SupportsProcess reads any
        /// memory.
        /// </summary>
        public string VersionDescription { get { return "11.1.0f157094"; } }

        /// <summary>
        /// Returns false on a version-string mismatch, then on an implausible date. The process
        /// argument supplies only the version string; the date comes through ProcessManager.
        /// </summary>
        public bool SupportsProcess(FMRTE_Framework.ProcessFunctions.GameProcess process)
        {
            // Case-sensitive invariant comparison done first, so the memory read happens only for
            // a matching string.
            if (!process.VersionDescription.Equals(VersionDescription, StringComparison.InvariantCulture))
                return false;

            DateTime ddd = ProcessManager.ReadDateTime(MemoryAddresses.CurrentDateTime.Address);

            // Accepts years 2009 through 2199: 2010 passes, while 2008 and 2200 fail. Nothing else
            // in the date is checked.
            if (ddd.Year <= 2008 || ddd.Year >= 2200)
                return false;

            return true;

        }

        public FMObjectsMemoryAddresses MemoryAddresses { get; private set; }
        

        #endregion


        
        /// <summary>
        /// MemoryAddresses has a private setter assigned only here, so it is set once the object
        /// exists.
        /// </summary>
        public DVD_11_1()
        {
            MemoryAddresses = new VersionMemoryAddresses();
        }
    }
}
