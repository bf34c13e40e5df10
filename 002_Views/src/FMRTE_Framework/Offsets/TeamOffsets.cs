namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Offsets of the team record (Team.cs reads them as MemoryOffsetHelper). No version in the tree gives
    /// their values, so every field stays 0 and the setFM_ methods the version files call set nothing.
    /// </summary>
    public sealed class TeamOffsets
    {
        public static int TeamIDOffset;
        public static int TeamRowNumberOffset;
        public static int TeamID2Offset;
        public static int TeamClubPointerOffset;
        public static int TeamTypeOffset;
        public static int TeamReputationOffset;

        public static int TeamPlayerCountOffset;
        public static int TeamPlayerListPointerOffset;
        public static int TeamStadiumPointerOffset;
        public static int TeamLeaguePointerOffset;
        public static int TeamEuropeanLeaguePointerOffset;
        public static int TeamTacticsOffset;
        public static int TeamFlagOffset;
        public static int ManagerPointerOffset;
        public static int ManagerStatusOffset;
        public static int NextMatchIndexOffset;
        public static int NextMatchOpponentIDOffset;
        public static int NextMatchDateTimeOffset;
        public static int NextMatchCompetitionIndexOffset;
        public static int NextMatchCompetitionIDOffset;
        public static int PlayerPositionOffset;
        public static int StaffPositionOffset;

        public static void setDefaultValues() { }
        public static void setFM_10_2_0() { }
        public static void setFM_10_3_0() { }
        public static void setFM_11_0_0() { }
        public static void setFM_11_2_0() { }
    }
}
