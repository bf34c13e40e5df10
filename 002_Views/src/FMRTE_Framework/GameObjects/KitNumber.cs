namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Implicit values 0 to 9, so reordering members changes their numbers. The last four are the
    /// number styles KitAndColours.KitNumber reads.
    /// </summary>
    public enum KitNumber
    {
        HomeKit,
        AwayKit,
        ThirdKit,
        GK_HomeKit,
        GK_AwayKit,
        GK_ThirdKit,
        NameOnlyArcs,
        NameOnlyPlain,
        NumberAndName,
        NumberOnly
    }
}
