namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// What kind of person holds a relation.
    /// </summary>
    internal enum EnumRelationOwnerType
    {
        Player,
        Staff
    }
}
