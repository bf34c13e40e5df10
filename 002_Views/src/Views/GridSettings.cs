using Norvatec.Framework.Settings;

namespace Views;

/// <summary>
/// The user's grid layouts, kept as a JSON file beside the editor's settings; each grid reads its
/// columns and sort order here by its key and writes them back when the user changes them.
/// </summary>
internal sealed partial class Act
{
    private static readonly SettingsStore<GridLayouts> LayoutsStore = new SettingsStore<GridLayouts>(Logger.Default, "Norvatec", "grids.json");

    private GridLayouts settings;

    public GridLayouts Settings => settings ??= LayoutsStore.Load();

    public void Save() => LayoutsStore.Save(Settings);
}
