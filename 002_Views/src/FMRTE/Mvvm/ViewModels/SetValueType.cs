namespace Fmrte.Mvvm.ViewModels.MassEdit.Enums
{
    /// <summary>
    /// How a mass edit applies its number: as the new value, or added to the value there.
    /// </summary>
    public enum SetValueType
    {
        Absolute,
        Relative
    }
}
