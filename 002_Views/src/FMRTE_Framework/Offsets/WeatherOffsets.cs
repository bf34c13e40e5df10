namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Offsets of the weather record and of its four seasons (Weather, Season, Wind, Temperature and
    /// Precipitation; the first three read them as GameAddresses). No version in the tree gives their
    /// values, so every field stays 0.
    /// </summary>
    public sealed class WeatherOffsets
    {
        public static int Weather_ID;
        public static int Weather_ID_2;
        public static int Weather_RowID;
        public static int Weather_Name;
        public static int Weather_Seasons_Winter;
        public static int Weather_Seasons_Spring;
        public static int Weather_Seasons_Sumer;
        public static int Weather_Seasons_Autumn;
        public static int Season_StartDay_Offset;
        public static int Wind_Calm_Offset;
        public static int Wind_Breez_Offset;
        public static int Wind_Gusty_Offset;
        public static int Wind_Strong_Offset;
        public static int Wind_Gale_Offset;
        public static int Freezing;
        public static int Cold;
        public static int Mild;
        public static int Fine;
        public static int Warm;
        public static int Hot;
        public static int VeryHot;
        public static int Dry;
        public static int Wet;
        public static int Drizzle;
        public static int Shower;
        public static int DownPour;
    }
}
