/*
 * Holds, as shared static fields, the numbers used to locate each player property for one game
 * build at a time. setDefaultValues, setFM_10_2_0, setFM_11_0_0 and setFM_11_1_0 overwrite these
 * fields in place. Whichever setter ran last decides what every reader sees, and a setter changes
 * only the fields it assigns. Running setDefaultValues and then one version setter gives a known
 * set. Calling version setters one after another carries over any field the later one skips.
 */
namespace FMRTE_Framework.Offsets {
    public sealed class PlayerOffsets {
        /// <summary>
        /// Assigns every field the same value as its initializer, so it returns the class to its
        /// starting state after a version setter has run.
        /// </summary>
        public static void setDefaultValues()
        {
            SkillsAddress = 8;
            InjuryAddress = 16;

            InjuryFromAddress = 28;
            BanFromAddress = 40;

            Value = 48;
            AskValue = 52;

            Condition = 168;
            Fitness = 170;
            Jadeness = 172;
            HomeReputation = 174;
            CurrentReputation = 176;
            WorldReputation = 178;
            // Ca and CurrentPlayingAbility share 180, and Pa and PotentialPlayingAbility share
            // 182. The version setters move only Ca and Pa, so the longer names keep these values
            // afterwards.
            Ca = 180;
            CurrentPlayingAbility = 180;

            Pa = 182;
            PotentialPlayingAbility = 182;
            Weight = 184;
            Height = 186;

            // Harbit1 and Morale share 208 here, with DeclaredForNation one past them at 209.
            Harbit1 = 208;
            Morale = 208;
            PreferedMoves = 232;

            AddressUsedInGame = 244;
            Id = 264;
            ContractId = 268;
            RecentPlan = 272;

            FirstName = 288;
            LastName = 292;
            Nickname = 296;
            CityOfBirth = 308;
            Nationality = 312;
         
            PersonalityAddress = 332;
            RelationsAddress = 336;
           
            DateOfBirth = 352;
            
            // Ethnicity, HairColour and SkinColour sit one apart, as do the four caps and goals
            // fields, while Condition through Height step by two.
            Ethnicity = 356;
            HairColour = 357;
            SkinColour = 358;

            TeamAddress = 368;

            // Clausules equals ContractAddress here and in every version setter.
            ContractAddress = 412;
            Clausules = 412;


            DateJoinedCountry = 460;
            DateJoinedClub = 468;
         

            InternationalCaps = 480;
            U21InternationalCaps = 481;
            InternationalGoals = 482;
            U21InternationalGoals = 483;

            // Every other short value set here is below PlayerLength: the largest,
            // U21InternationalGoals at 483, is under 508. The same holds in setFM_10_2_0 (519
            // under 540) and setFM_11_1_0 (559 under 580).
            PlayerLength = 508;



            // These two exceed the short maximum of 32767, which is why their fields are int.
            ContractStartsBy = 19468716;
            LoanContractStartsBy = 22255084;
            PlayerNumber = 328;
            FutureContractAddress = 424;
            DeclaredForNation = 209;

        }
        /// <summary>
        /// Sets every field except CurrentPlayingAbility, PotentialPlayingAbility and Harbit1. The
        /// order differs from the defaults: PreferedMoves at 144 comes before SkillsAddress at 152,
        /// and TeamAddress follows the join dates.
        /// </summary>
        public static void setFM_10_2_0() {
            InjuryFromAddress = 4;
            BanFromAddress = 12;
            PreferedMoves = 144;
            SkillsAddress = 152;
            InjuryAddress = 160;

            Value = 196;
            AskValue = 200;

            Condition = 244;
            Fitness = 246;
            Jadeness = 248;
            HomeReputation = 250;
            CurrentReputation = 252;
            WorldReputation = 254;
            Ca = 256;
            Pa = 258;
            Weight = 260;
            Height = 262;

            Morale = 268;
            AddressUsedInGame = 276;
            Id = 296;
            ContractId = 300;
            RecentPlan = 304;
            DateOfBirth = 332;
            FirstName = 356;
            LastName = 360;
            Nickname = 364;
            CityOfBirth = 372;
            Nationality = 376;
            PersonalityAddress = 380;
            RelationsAddress = 384;

            Ethnicity = 388;
            HairColour = 389;
            SkinColour = 390;


            ContractAddress = 424;
            Clausules = 424;

            DateJoinedCountry = 456;
            DateJoinedClub = 464;

            TeamAddress = 500;

            InternationalCaps = 516;
            U21InternationalCaps = 517;
            InternationalGoals = 518;
            U21InternationalGoals = 519;

            PlayerLength = 540;
            // Both are 244 below the defaults: 19468716 − 244 = 19468472 and 22255084 − 244 =
            // 22254840.
            ContractStartsBy = 19468472;
            LoanContractStartsBy = 22254840;
            PlayerNumber = 384;
            FutureContractAddress = 408;
            DeclaredForNation = 270;
        }
		/// <summary>
		/// Besides the three fields setFM_10_2_0 skips, this setter also leaves PlayerLength,
		/// ContractStartsBy and LoanContractStartsBy untouched. Those keep whatever ran before, for
		/// example PlayerLength is 508 after setDefaultValues and 540 after setFM_10_2_0.
		/// </summary>
		public static void setFM_11_0_0() {
			InjuryFromAddress = 4;
			BanFromAddress = 12;
			PreferedMoves = 168;

			SkillsAddress = 176;
			InjuryAddress = 184;

			Value = 224;
			AskValue = 228;

			Condition = 264;
			Fitness = 266;
			Jadeness = 268;
			HomeReputation = 270;
			CurrentReputation = 272;
			WorldReputation = 274;
			Ca = 276;
			Pa = 278;
			Weight = 280;
			Height = 282;

			Morale = 288;
			DeclaredForNation = 290;
			AddressUsedInGame = 300;
			Id = 320;
			ContractId = 324;
			RecentPlan = 328;

			DateOfBirth = 356;
			FirstName = 384;
			LastName = 388;
			Nickname = 392;
			CityOfBirth = 400;
			Nationality = 404;
			PersonalityAddress = 408;
			RelationsAddress = 412;
			PlayerNumber = 384;

			Ethnicity = 416;
			HairColour = 417;
			SkinColour = 418;
            FutureContractAddress = 436;

			ContractAddress = 452;
			Clausules = 452;

			DateJoinedCountry = 484;
			DateJoinedClub = 492;

			TeamAddress = 216;

			InternationalCaps = 556;
			U21InternationalCaps = 557;
			InternationalGoals = 558;
			U21InternationalGoals = 559;
		}
        /// <summary>
        /// Matches setFM_11_0_0 in every shared field except TeamAddress (536 here, 216 there). It
        /// also sets PlayerLength and both contract values, so those do not depend on earlier
        /// state.
        /// </summary>
        public static void setFM_11_1_0() {
			InjuryFromAddress = 4;
			BanFromAddress = 12;
			PreferedMoves = 168;

			SkillsAddress = 176;
			InjuryAddress = 184;

			Value = 224;
			AskValue = 228;

			Condition = 264;
			Fitness = 266;
			Jadeness = 268;
			HomeReputation = 270;
			CurrentReputation = 272;
			WorldReputation = 274;
			Ca = 276;
			Pa = 278;
			Weight = 280;
			Height = 282;

			Morale = 288;
			DeclaredForNation = 290;
			AddressUsedInGame = 300;
			Id = 320;
			ContractId = 324;
			RecentPlan = 328;

			DateOfBirth = 356;
			FirstName = 384; 
			LastName = 388;
			Nickname = 392;
			CityOfBirth = 400;
			Nationality = 404;
			PersonalityAddress = 408;
			RelationsAddress = 412;
			PlayerNumber = 384;

			Ethnicity = 416;
			HairColour = 417;
			SkinColour = 418;
            FutureContractAddress = 436;

			ContractAddress = 452;
			Clausules = 452;

			DateJoinedCountry = 484;
			DateJoinedClub = 492;

			TeamAddress = 536;

			InternationalCaps = 556;
			U21InternationalCaps = 557;
			InternationalGoals = 558;
			U21InternationalGoals = 559;

			PlayerLength = 580;
			ContractStartsBy = 19468472;
			LoanContractStartsBy = 22254840;
		}


		/// <summary>
		/// Initial values match setDefaultValues field for field, so the class starts in the
		/// default layout before any setter runs.
		/// </summary>
		public static short SkillsAddress = 8;
		public static short InjuryAddress = 16;

		public static short InjuryFromAddress = 28;
		public static short BanFromAddress = 40;

		public static short Value = 48;
		public static short AskValue = 52;
		public static short Condition = 168;
		public static short Fitness = 170;
		public static short Jadeness = 172;
		public static short HomeReputation = 174;
		public static short CurrentReputation = 176;
		public static short WorldReputation = 178;
		public static short Ca = 180;
		public static short CurrentPlayingAbility = 180;
		public static short Pa = 182;
		public static short PotentialPlayingAbility = 182;
		public static short Weight = 184;
		public static short Height = 186;
		public static short Harbit1 = 208;
		public static short Morale = 208;
        public static short DeclaredForNation = 209;
		public static short PreferedMoves = 232;
		public static short AddressUsedInGame = 244;
		public static short Id = 264;
		public static short ContractId = 268;
		public static short RecentPlan = 272;

		public static short FirstName = 288;
		public static short LastName = 292;
		public static short Nickname = 296;
		public static short CityOfBirth = 308;
		public static short Nationality = 312;
        public static short PlayerNumber = 328;
		public static short PersonalityAddress = 332;
		public static short RelationsAddress = 336;
		public static short DateOfBirth = 352;

		public static short Ethnicity = 356;
		public static short HairColour = 357;
		public static short SkinColour = 358;

		public static short TeamAddress = 368;

		public static short ContractAddress = 412;
        public static short FutureContractAddress = 424;
		public static short Clausules = 412;

		public static short DateJoinedCountry = 460;
		public static short DateJoinedClub = 468;
     

		public static short InternationalCaps = 480;
		public static short U21InternationalCaps = 481;
		public static short InternationalGoals = 482;
		public static short U21InternationalGoals = 483;

		public static short PlayerLength = 508;


		public static int ContractStartsBy = 19468716;
		public static int LoanContractStartsBy = 22255084;

	}
}
