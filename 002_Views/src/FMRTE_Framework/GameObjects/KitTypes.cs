namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Shirt is 1 and later members count on from it: Icon 2 to Socks 5.
    /// </summary>
    public enum KitTypes
    {
        Shirt = 1,
        Icon,
        Text,
        Shorts,
        Socks
    }
}
