using System;
using System.IO;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace Views;

internal interface ISettingsStore<T> where T : class, new()
{
    T Load();

    void Save(T value);
}

/// <summary>
/// Keeps one settings object as a JSON file, the file name under a folder of the user's
/// application data.
/// </summary>
internal sealed class SettingsStore<T> : ISettingsStore<T> where T : class, new()
{
    private readonly ILogger logger;
    private readonly string path;

    public SettingsStore(ILogger logger, string folder, string fileName)
    {
        this.logger = logger;
        path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), folder, fileName);
    }

    /// <summary>
    /// A missing or unreadable file gives a new, empty object.
    /// </summary>
    public T Load()
    {
        try
        {
            if (File.Exists(path))
            {
                return JsonConvert.DeserializeObject<T>(File.ReadAllText(path)) ?? new T();
            }
        }
        catch (Exception ex)
        {
            logger.LogError(ex, path);
        }
        return new T();
    }

    public void Save(T value)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, JsonConvert.SerializeObject(value));
    }
}
