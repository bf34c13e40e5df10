namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Represents the different types of relationships and attributes
    /// associated with players, clubs, or entities in the game.
    /// Each defined type encapsulates a specific characteristic or
    /// relationship trait, such as personal likes, club affiliations,
    /// nationality attributes, or games played.
    /// </summary>
    public enum RelationInfoType
    {
        /// <summary>
        /// Numbers are explicit and have gaps. A stored number not listed here casts to an unnamed
        /// value rather than failing.
        /// </summary>
        LikesPerson = 1,
        DeslikesPerson = 2,
        LikesClub = 3,
        DeslikesClub = 4,
        RivalClub = 5,
        OtherNationality = 9,
        RetiredFromInternationalFootball = 10,
        CompetitionRegistration = 25,
        PlayedUEFAGame = 67,
        LikesCountry = 70,
        FormedAtClub = 72,
        InternationalStatus = 81,
        GamesPlayed = 106,
    }
}
