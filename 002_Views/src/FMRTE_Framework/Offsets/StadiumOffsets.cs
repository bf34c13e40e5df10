namespace FMRTE_Framework.Offsets {
	/// <summary>
	/// Compared with the initializers, setFM_11_0_0 keeps ID, Name and Location. It moves
	/// StadiumCapacity through BuildDate up by 32 bytes (104 to 136) and Extras and PitchCondition
	/// up by 36. As bytes, no offset can exceed 255.
	/// </summary>
	public sealed class StadiumOffsets {
		public static void setFM_11_0_0() {

			ID = 20;
			Name = 28;
			Location = 32;
			StadiumCapacity = 136;
			SeatingCapacity = 140;
			UsedCapacity = 144;
			ExpansionCapacity = 152;
			Length = 160;
			Width = 162;
			MaxLength = 168;
			// MaxLength, StadiumLength and MaxCapacity share one offset in both sets.
			StadiumLength = 168;
			MaxCapacity = 168;
			MaxWidth = 170;
			BuildDate = 208;
			Extras = 218;
			PitchCondition = 220;
		}

		/// <summary>
		/// Where a stadium upgrade schedule keeps its start date; no build in the tree gives it.
		/// </summary>
		public static int UpgradeScheduleStartDate;

		public static byte ID = 20;
		public static byte Name = 28;
		public static byte Location = 32;
		public static byte StadiumCapacity = 104;
		public static byte SeatingCapacity = 108;
		public static byte UsedCapacity = 112;
		public static byte ExpansionCapacity = 120;
		public static byte Length = 128;
		public static byte Width = 130;
		public static byte MaxLength = 136;
		public static byte MaxWidth = 138;
		public static byte StadiumLength = 136;
		public static byte MaxCapacity = 136;
		public static byte BuildDate = 176;
		public static byte Extras = 182;
		public static byte PitchCondition = 184;

		/// <summary>
		/// Offsets Stadium.cs reads that no version in the tree gives: they stay 0.
		/// </summary>
		public static int RowID, ID2, ReBuildDate, CapacityAllSeaterCompetitions, PitchType, NearbyStadium, Owner, Decay;
		public static int Latitude, Longitude, Extinct, IsTrainingGround, PitchDeteriorationRate, PitchRecoveryRate, State;
		public static int UsedByNationalTeam, UsedByNationalU21Team, DatePitchLastRelaid, PitchRelayRequiredDate, SeatColour, StadiumDetails;

	}
}
