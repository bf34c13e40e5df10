namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Implicit values: Normal is 0 and the default, Unknown is 2. The kinds from Domestic on are
    /// what League.LeagueType tells.
    /// </summary>
    public enum LeagueType
    {
        Normal,
        Groups,
        Unknown,
        Domestic,
        Intercontinental_World_Competition,
        Intercontinental_EUfA_Competition,
        IntenationalFriendlly,
        IntenationalCompetition
    }
}
