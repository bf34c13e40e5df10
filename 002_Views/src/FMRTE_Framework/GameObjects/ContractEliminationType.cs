namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// What becomes of a contract when two staff members' contracts are exchanged.
    /// </summary>
    internal enum ContractEliminationType
    {
        Eliminate,
        Keep,
        Swap
    }
}
