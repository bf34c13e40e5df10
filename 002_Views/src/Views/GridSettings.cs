using System;
using System.IO;
using Newtonsoft.Json;
using Norvatec.Framework.Settings;

namespace Views;

/// <summary>
/// The user's grid layouts, kept as a JSON file beside the editor's settings; each grid reads its
/// columns and sort order here by its key and writes them back when the user changes them.
/// </summary>
internal sealed class Act
{
    private static readonly string FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Norvatec", "grids.json");

    public static Act Instance { get; } = Read();

    public GridLayouts Settings { get; set; } = new GridLayouts();

    /// <summary>How the editor was started: in debug mode it logs more.</summary>
    [JsonIgnore]
    public bool IsDebugMode { get; } = System.Diagnostics.Debugger.IsAttached;

    private static Act Read()
    {
        try
        {
            if (File.Exists(FilePath))
            {
                return JsonConvert.DeserializeObject<Act>(File.ReadAllText(FilePath)) ?? new Act();
            }
        }
        catch (Exception ex)
        {
            Logger.Default.LogError(ex);
        }
        return new Act();
    }

    public void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
        File.WriteAllText(FilePath, JsonConvert.SerializeObject(this));
    }
}
