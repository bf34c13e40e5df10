namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Implicit values 0 to 5, so reordering members changes their numbers.
    /// </summary>
    public enum KitNumber
    {
        HomeKit,
        AwayKit,
        ThirdKit,
        GK_HomeKit,
        GK_AwayKit,
        GK_ThirdKit
    }
}
