namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// An official's European refereeing category, as one byte of his record.
    /// </summary>
    public enum EuropeanCategoryType : byte
    {
        None,
        Elite,
        First,
        Second,
        Third
    }
}
