namespace FMRTE_Framework.DataManagment
{
    /// <summary>
    /// How a memory table is loaded. Null: no method is left.
    /// </summary>
    public enum LoadingMethod
    {
        Null,
        Any
    }
}
