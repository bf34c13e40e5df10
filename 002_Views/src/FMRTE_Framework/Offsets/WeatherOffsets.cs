namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Offsets of the weather record and of its four seasons (Weather, Season, Wind, Temperature and
    /// Precipitation; the first three read them as GameAddresses). No version in the tree gives their
    /// values, so every field stays 0.
    /// </summary>
    public sealed class WeatherOffsets
    {
        public static uint Weather_ID;
        public static uint Weather_ID_2;
        public static uint Weather_RowID;
        public static uint Weather_Name;
        public static uint Weather_Seasons_Winter;
        public static uint Weather_Seasons_Spring;
        public static uint Weather_Seasons_Sumer;
        public static uint Weather_Seasons_Autumn;
        public static uint Season_StartDay_Offset;
        public static uint Wind_Calm_Offset;
        public static uint Wind_Breez_Offset;
        public static uint Wind_Gusty_Offset;
        public static uint Wind_Strong_Offset;
        public static uint Wind_Gale_Offset;
        public static uint Freezing;
        public static uint Cold;
        public static uint Mild;
        public static uint Fine;
        public static uint Warm;
        public static uint Hot;
        public static uint VeryHot;
        public static uint Dry;
        public static uint Wet;
        public static uint Drizzle;
        public static uint Shower;
        public static uint DownPour;
    }
}
