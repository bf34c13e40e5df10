using System;
using System.IO;
using Newtonsoft.Json;
using Norvatec.Framework.Settings;

namespace Views;

/// <summary>
/// The user's grid layouts, kept as a JSON file beside the editor's settings; each grid reads its
/// columns and sort order here by its key and writes them back when the user changes them.
/// </summary>
internal sealed partial class Act
{
    private static readonly string LayoutsPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Norvatec", "grids.json");

    private GridLayouts settings;

    public GridLayouts Settings => settings ??= ReadLayouts();

    private static GridLayouts ReadLayouts()
    {
        try
        {
            if (File.Exists(LayoutsPath))
            {
                return JsonConvert.DeserializeObject<GridLayouts>(File.ReadAllText(LayoutsPath)) ?? new GridLayouts();
            }
        }
        catch (Exception ex)
        {
            Logger.Default.LogError(ex);
        }
        return new GridLayouts();
    }

    public void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(LayoutsPath));
        File.WriteAllText(LayoutsPath, JsonConvert.SerializeObject(Settings));
    }
}
