namespace Views;

/// <summary>
/// The base of the editor's dialog service; Load makes the instance the one the windows open
/// their dialogs through.
/// </summary>
internal abstract class MassEditSettings
{
    internal static MassEditSettings Current { get; private set; }

    public void Load()
    {
        Current = this;
    }
}
