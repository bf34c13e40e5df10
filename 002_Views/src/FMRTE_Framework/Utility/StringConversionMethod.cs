namespace FMRTE_Framework.Utility
{
    /// <summary>
    /// How a text in the game's memory is read.
    /// </summary>
    internal enum StringConversionMethod
    {
        StringTable
    }
}
