namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// A club's division (Club.Division), numbered in order from 0.
    /// </summary>
    public enum Division
    {
        FIRST,
        SECOND
    }
}
