namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Shirt is 1 and later members count on from it: Icon 2 to REAL_PlayersHair 6 (the nation's
    /// title colours).
    /// </summary>
    public enum KitTypes
    {
        Shirt = 1,
        Icon,
        Text,
        Shorts,
        Socks,
        REAL_PlayersHair
    }
}
