namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// The kind a club's staff entry holds in its type byte (StaffOffsets.StaffType), as Club's
    /// staff lists tell them apart. No version in the tree gives these values, so each stays 0.
    /// </summary>
    internal enum StaffType : byte
    {
        Coaching = 0,
        Medical = 0,
        Scout = 0,
        Admin = 0
    }
}
