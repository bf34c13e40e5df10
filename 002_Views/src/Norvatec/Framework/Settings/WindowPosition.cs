namespace Norvatec.Framework.Settings;

/// <summary>
/// A window's restored rectangle in screen pixels, as the settings keep it between runs.
/// </summary>
public sealed class WindowPosition
{
    public int Left { get; set; }

    public int Top { get; set; }

    public int Right { get; set; }

    public int Bottom { get; set; }
}
