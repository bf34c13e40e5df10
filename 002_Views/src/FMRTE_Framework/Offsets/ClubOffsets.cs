/*
 * Holds the byte positions of club fields inside a club record in game memory, as mutable static
 * fields shared by every reader of club data. The field initializers give one layout, and each set
 * method overwrites the fields with the layout for one game version, so whichever setter ran last
 * decides what every later read uses. A setter assigns only the fields it lists, and any other
 * field keeps the value it already had, such as -1 from its initializer or a value left by an
 * earlier setter. Several names share one offset, so the same slot can be read under either name.
 */
namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Repesents the offsets used to acquire Club information
    /// </summary>
    public sealed class ClubOffsets
    {
        /// <summary>
        /// Rewrites ID through ClubLength to the same values their initializers give. It does not
        /// touch YouthRecruitment, PlayersClausesAddress, ChairmanStatus, PhysioAddress,
        /// NumberOfPhysio, CoachesAddress, NumberOfStaff or MatchPreparation, so after a versioned
        /// setter has run, those keep that setter's values rather than returning to 0 or -1.
        /// </summary>
        public static void setDefaultValues()
        {            
            ID               = 20; 
            Name             = 40; 
            FullName         = 44; 
            ShortName        = 44; 
            NickName         = 48; 
            KitsAddress      = 56; 
            TeamsListAddress = 72; 
            TeamAddress      = 72; 
            NumberOfTeams    = 76; 
            TeamNumber       = 76;

            Relations        = 96; 
            KitsAndColours   = 108; 
            Morale           = 144;

            Country          = 180;   
            YearFounded      = 188; 
            YouthAcademy     = 190; 
            YouthSetup       = 193; 
            
            Status           = 194; 
            
            AverageAttendance= 204; 
            MinimumAttendance= 208; 
            MaximumAttendance= 212; 
           
            Chairman         = 216; 
            DirectorAddress  = 224; 
            DirectorNumber   = 228; 
            ScoutAddress     = 236; 
            ScoutNumber      = 240;
            
            FinanceAddress   = 244; 
            AffiliatedClubAddress = 264; 
            AffiliationsListAddress = 264; 
            NumberOfAffiliatedClubs = 268; 
            MaxAffiliatedClubNumber = 272;
            
            Sponsors         = 280;
            
            TrainingGround   = 454;
            ClubLength       = 448;
        }

        /// <summary>
        /// Layout for 10.2.0. Fields up to YouthSetup sit closer together than in the default
        /// layout, while Status, the attendance fields, Chairman and FinanceAddress move to 336 and
        /// beyond. It leaves the physio, coach, staff, youth recruitment and match preparation
        /// offsets alone, so they stay at 0 or -1 unless an earlier setter changed them.
        /// </summary>
        public static void setFM_10_2_0()
        {
            ID = 20;
            Name = 28;
            FullName = 32;
            ShortName = 32;
            NickName = 36;
            KitsAddress = 40;
            TeamsListAddress = 60;
            TeamAddress = 60;
            NumberOfTeams = 64;
            TeamNumber = 64;

            Relations = 76;
            KitsAndColours = 84;
            Morale = 116;

            Country = 152;
            YearFounded = 160;
            YouthAcademy = 162;
            YouthSetup = 165;

            Status = 370;

            AverageAttendance = 336;
            MinimumAttendance = 340;
            MaximumAttendance = 344;

            Chairman = 348;
            DirectorAddress = 220;
            DirectorNumber = 224;
            ScoutAddress = 228;
            ScoutNumber = 232;
            FinanceAddress = 352;
            AffiliatedClubAddress = 248;
            AffiliationsListAddress = 248;
            NumberOfAffiliatedClubs = 252;
            // In the versioned layouts the maximum count sits one byte after the count, where the
            // default layout puts it four bytes after.
            MaxAffiliatedClubNumber = 253;

            Sponsors = 256;

            TrainingGround = 373;
            ClubLength = 452;

            PlayersClausesAddress = 236;
            ChairmanStatus = 368;
        }

        /// <summary>
        /// Layout for 11.0.0. This is the first setter here to give positions to PhysioAddress,
        /// NumberOfPhysio, CoachesAddress, NumberOfStaff, YouthRecruitment and MatchPreparation, so
        /// those fields hold real offsets only after this setter or setFM_11_1_0 has run.
        /// KitsAndColours moves ahead of Relations, and the director and scout block moves up to
        /// 476–488.
        /// </summary>
        public static void setFM_11_0_0()
        {
            ID = 20;
            Name = 28;
            FullName = 32;
            ShortName = 32;
            NickName = 36;

            KitsAddress = 40;
            TeamsListAddress = 60;
            TeamAddress = 60;
            NumberOfTeams = 64;
            TeamNumber = 64;

            Relations = 88;
            KitsAndColours = 52;
            PhysioAddress = 116;
            Morale = 136;
            NumberOfPhysio = 120;
            CoachesAddress = 124;
            NumberOfStaff = 128;

            Country = 168;
            YearFounded = 180;
            YouthAcademy = 182;
            YouthRecruitment = 183;
            YouthSetup = 186;

            DirectorAddress = 476;
            DirectorNumber = 480;
            ScoutAddress = 484;
            ScoutNumber = 488;

            PlayersClausesAddress = 76;
            AffiliatedClubAddress = 492;
            AffiliationsListAddress = 492;
            NumberOfAffiliatedClubs = 496;
            MaxAffiliatedClubNumber = 497;

            Sponsors = 500;

            AverageAttendance = 588;
            MinimumAttendance = 592;
            MaximumAttendance = 596;

            Chairman = 600;
            FinanceAddress = 604;

            ChairmanStatus = 620;
            Status = 622;            

            TrainingGround = 625;
            ClubLength = 704;

            MatchPreparation = 240;
        }

        /// <summary>
        /// Layout for 11.1.0. ID, Name, FullName, ShortName, NickName and KitsAddress match 11.0.0,
        /// and every later field sits 4 bytes earlier. For example, TeamsListAddress goes from 60
        /// to 56, Sponsors from 500 to 496 and ClubLength from 704 to 700.
        /// </summary>
        public static void setFM_11_1_0()
        {
            ID = 20;
            Name = 28;
            FullName = 32;
            ShortName = 32;
            NickName = 36;

            KitsAddress = 40;
            TeamsListAddress = 56;
            TeamAddress = 56;
            NumberOfTeams = 60;
            TeamNumber = 60;

            Relations = 84;
            KitsAndColours = 48;
            PhysioAddress = 112;
            Morale = 132;
            NumberOfPhysio = 116;
            CoachesAddress = 120;
            NumberOfStaff = 124;

            Country = 164;
            YearFounded = 176;
            YouthAcademy = 178;
            YouthRecruitment = 179;
            YouthSetup = 182;

            DirectorAddress = 472;
            DirectorNumber = 476;
            ScoutAddress = 480;
            ScoutNumber = 484;

            PlayersClausesAddress = 72;
            AffiliatedClubAddress = 488;
            AffiliationsListAddress = 488;
            NumberOfAffiliatedClubs = 492;
            MaxAffiliatedClubNumber = 493;

            Sponsors = 496;

            AverageAttendance = 584;
            MinimumAttendance = 588;
            MaximumAttendance = 592;

            Chairman = 596;
            FinanceAddress = 600;

            ChairmanStatus = 616;
            Status = 618;            

            TrainingGround = 621;
            ClubLength = 700;

            MatchPreparation = 236;
        }

        /// <summary>
        /// The initial values match setDefaultValues. Byte fields can only hold 0 to 255, so a
        /// layout that moves one of them past 255 needs that field widened to short. The fields
        /// from Status onward are short because their offsets exceed 255 in some layouts.
        /// </summary>
        public static byte ID = 20;
        public static byte Name = 40;
        public static byte FullName = 44;
        public static byte ShortName = 44;
        public static byte NickName = 48;
        public static byte KitsAddress = 56;
        public static byte TeamsListAddress = 72;
        public static byte TeamAddress = 72;
        public static byte NumberOfTeams = 76;
        public static byte TeamNumber = 76;
        public static byte Relations = 96;
        public static byte KitsAndColours = 108;
        public static byte Morale = 144;
        public static byte Country = 180;
        public static byte YearFounded = 188;
        public static byte YouthAcademy = 190;
        /// <summary>
        /// This stays 0 until setFM_11_0_0 or setFM_11_1_0 assigns it, and setDefaultValues does
        /// not reset it.
        /// </summary>
        public static byte YouthRecruitment = 0;
        public static byte YouthSetup = 193;
        public static short Status = 194;
        public static short AverageAttendance = 204;
        public static short MinimumAttendance = 208;
        public static short MaximumAttendance = 212;
        public static short Chairman = 216;
        public static short DirectorAddress = 224;
        public static short DirectorNumber = 228;
        public static short ScoutAddress = 236;
        public static short PlayersClausesAddress = 0;
        public static short ScoutNumber = 240;
        public static short FinanceAddress = 244;
        public static short AffiliatedClubAddress = 264;
        public static short AffiliationsListAddress = 264;
        public static short NumberOfAffiliatedClubs = 268;
        public static short MaxAffiliatedClubNumber = 272;
        public static short Sponsors = 280;
        public static short TrainingGround = 454;
        public static short ClubLength = 448;
        /// <summary>
        /// -1 marks ChairmanStatus through MatchPreparation as having no position. The 11.x setters
        /// assign all six of these fields, while setFM_10_2_0 assigns only ChairmanStatus.
        /// </summary>
        public static short ChairmanStatus = -1;
        public static short PhysioAddress = -1;
        public static short NumberOfPhysio = -1;
        public static short CoachesAddress = -1;
        public static short NumberOfStaff = -1;
        public static short MatchPreparation = -1;

        /// <summary>
        /// No version in the tree gives these values, so they stay 0.
        /// </summary>
        public static short RowID;
        public static short ID2;
        public static short ClubDetailAddress;
        public static short ClubDetail2Address;
        public static short TacticalAttributesOffset;
        public static short SupportersProfileOffset;
        public static short DirectorOfFootballPointer;
        public static short LoansNumber;
        public static short LinkedClubsPointer;
        public static short Division;

    }
}
