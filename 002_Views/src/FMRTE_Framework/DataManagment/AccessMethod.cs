namespace FMRTE_Framework.DataManagment
{
    /// <summary>
    /// How the game's memory is reached. Direct: through the process handle.
    /// </summary>
    public enum AccessMethod
    {
        Direct
    }
}
