namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Names the league page binds its standings columns and reputation box to (the properties of
    /// Standing and League), and the culture its winter-break dates are shown and read in.
    /// </summary>
    internal static class GlobalConstants
    {
        public const string COLUMN_POSITION = "Position";
        public const string COLUMN_TEAM = "TeamName";
        public const string COLUMN_TEAM_ID = "TeamAddress";
        public const string COLUMN_POINTS = "TotalPts";
        public const string COLUMN_MATCHPLAYED = "GamesPlayed";
        public const string COLUMN_WIN = "Wins";
        public const string COLUMN_DRAW = "Draws";
        public const string COLUMN_LOSE = "Lost";
        public const string COLUMN_SCORED = "GoalsScored";
        public const string COLUMN_CONCEDED = "GoalsAllowed";
        public const string COLUMN_REPUTATION = "Reputation";
        /// <summary>Day before month, as in European dates.</summary>
        public const string ciEURO = "en-GB";
    }
}
