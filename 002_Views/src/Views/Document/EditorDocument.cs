using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;

namespace Views;

/// <summary>
/// The open game: the lists the framework read from the game's memory, the game's date, and the
/// editor's settings for it.
/// </summary>
internal sealed class EditorDocument : IDisposable
{
    public EditorDocument(FMGameData data)
    {
        Data = data;
        SaveGame.Name = Global.CurrentSaveName;
    }

    /// <summary>
    /// The framework's hold on the game; its lists are read again on each refresh.
    /// </summary>
    public FMGameData Data { get; }

    public IList<Player> Players => ObjectManager.Players;

    public IList<Staff> Staff => ObjectManager.NonPlayingStaff;

    public IList<Club> Clubs => ObjectManager.Clubs;

    public IList<League> Competitions => ObjectManager.Competitions;

    public IList<Nation> Nations => ObjectManager.Countries;

    public int ClubCount => Clubs.Count;

    public DateTime CurrentDate => Global.IngameDate;

    public SaveGame SaveGame { get; } = new SaveGame();

    public DocumentSettings Settings { get; } = new DocumentSettings();

    public DocumentSource Source { get; } = new DocumentSource();

    public DocumentStorage Storage { get; } = new DocumentStorage();

    /// <summary>
    /// The object the game shows on its current screen, null when it shows none the editor knows.
    /// </summary>
    public BaseObject CurrentObject => Global.ActiveObject;

    public void Dispose()
    {
        Players.Clear();
        Staff.Clear();
        Clubs.Clear();
        Competitions.Clear();
        Nations.Clear();
    }
}

internal sealed class SaveGame
{
    public string Name { get; set; } = string.Empty;
}

internal enum RefreshMode
{
    Live,
    Manual
}

internal sealed class RefreshSettings
{
    public RefreshMode Mode { get; set; } = AppSettings.Instance.RefreshMode;
}

internal sealed class DocumentSettings
{
    public RefreshSettings Refresh { get; } = new RefreshSettings();
}

/// <summary>
/// The save-game file the open game came from, when there is one.
/// </summary>
internal sealed class DocumentSource
{
    public DocumentFile File { get; set; }
}

internal sealed class DocumentFile
{
    public string Path { get; set; }
}

/// <summary>
/// Where a save-game file is unpacked to before it is opened.
/// </summary>
internal sealed class DocumentStorage
{
    public string Archive { get; set; }

    /// <summary>
    /// Unpacks the file named path from the archive; false when there is no archive or it does not
    /// hold that file.
    /// </summary>
    public bool Extract(string path, bool overwrite)
    {
        if (string.IsNullOrEmpty(Archive) || string.IsNullOrEmpty(path) || !File.Exists(Archive))
        {
            return false;
        }
        using var zip = System.IO.Compression.ZipFile.OpenRead(Archive);
        var entry = zip.Entries.FirstOrDefault(e => string.Equals(e.Name, System.IO.Path.GetFileName(path), StringComparison.OrdinalIgnoreCase));
        if (entry == null)
        {
            return false;
        }
        System.IO.Compression.ZipFileExtensions.ExtractToFile(entry, path, overwrite);
        return true;
    }
}

/// <summary>
/// The document the editor's pages work on.
/// </summary>
internal sealed class DocumentContext
{
    public static DocumentContext Current { get; } = new DocumentContext();

    public EditorDocument Document { get; set; }
}
