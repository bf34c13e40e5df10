/*
 * Collects string constants, one per icon, so code can refer to an icon by a member name rather
 * than repeating the text; each value is "GlyphIcon" followed by the member name, apart from
 * Settings.
 */
namespace Views
{
    internal class GlyphIcons
    {
        public const string Home = "GlyphIconHome";
        public const string Save = "GlyphIconSave";
        public const string CurrentScreen = "GlyphIconCurrentScreen";
        public const string Refresh = "GlyphIconRefresh";
        public const string About = "GlyphIconAbout";
        public const string Transfers = "GlyphIconTransfers";
        public const string Binoculars = "GlyphIconBinoculars";
        public const string Persons = "GlyphIconPersons";
        public const string Calendar = "GlyphIconCalendar";
        /// <summary>
        /// Settings holds "GlyphIconSetings", one letter shorter than its name, so any key it is
        /// compared against must carry that exact spelling to match.
        /// </summary>
        public const string Settings = "GlyphIconSetings";
        public const string Player = "GlyphIconPlayer";
        public const string Search = "GlyphIconSearch";
        public const string Country = "GlyphIconCountry";
        public const string Staff = "GlyphIconStaff";
        public const string League = "GlyphIconLeague";
        public const string Award = "GlyphIconAward";
        public const string Club = "GlyphIconClub";
        public const string Stadium = "GlyphIconStadium";
        public const string Injury = "GlyphIconInjury";
        public const string City = "GlyphIconCity";
        public const string Weather = "GlyphIconWeather";
        public const string MediaSources = "GlyphIconMediaSources";
        public const string Official = "GlyphIconOfficial";
    }
}
