namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Offsets of the award record (Award.cs read them as Award.Members). No version in the tree gives
    /// their values, so every field stays 0.
    /// </summary>
    public sealed class AwardOffsets
    {
        public static int wCompetition;
        public static int wContinent;
        public static int wID;
        public static int wID2;
        public static int wName;
        public static int wNation;
        public static int wNationalReputation;
        public static int wReputation;
        public static int wRowID;
        public static int wShortName;
        public static int wWinnerHomeReputation;
        public static int wWinnerWorldReputation;
    }
}
