namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Implicit values: Normal is 0 and the default, Unknown is 2.
    /// </summary>
    public enum LeagueType
    {
        Normal,
        Groups,
        Unknown
    }
}
