namespace Norvatec.Framework.Settings;

/// <summary>
/// The editor's themes: light or dark, each plain or in the material design look.
/// </summary>
public enum NorvatecTheme
{
    Light,
    Dark,
    LightMaterialDesign,
    DarkMaterialDesign
}
