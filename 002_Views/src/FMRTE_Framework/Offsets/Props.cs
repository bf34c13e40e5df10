namespace FMRTE_Framework.Offsets
{
    /// <summary>
    /// Offsets of a media source record and of its club links (mediasource.cs). No version in the
    /// tree gives their values, so every field stays 0.
    /// </summary>
    public static class Props
    {
        public static class MediaSource
        {
            public static uint ID, ID2, RowID, Name, URL, Period, Scope, Style, City, Continent, Types, LinkedMedia, Nations, Clubs, UnknownClubNameRef;
        }

        public static class MediaClub
        {
            public static uint ClubNameLinks;
        }
    }
}
