namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Stored as one byte of a work-permit rule. No file names its members, so none is declared.
    /// </summary>
    internal enum DecisionDate
    {
    }
}
