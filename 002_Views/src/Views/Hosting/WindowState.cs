using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using FMRTE_Framework.GameObjects;
using Fmrte.Mvvm.ViewModels.Shortlists;
using Microsoft.Extensions.Logging;
using Norvatec.Framework.Settings;

namespace Views;

/// <summary>
/// The editor's own settings, kept as a JSON file in the user's application data: zoom, the main
/// window's placement, the refresh mode, the sign-in name.
/// </summary>
internal sealed class AppSettings
{
    private static readonly SettingsStore<AppSettings> Store = new SettingsStore<AppSettings>(Logger.Default, "Norvatec", "settings.json");

    public static AppSettings Instance { get; } = Store.Load();

    public double Zoom { get; set; } = 1;

    public WindowPosition MainWindow { get; set; }

    public NorvatecTheme Theme { get; set; }

    public RefreshMode RefreshMode { get; set; }

    public string Credentials { get; set; }

    public bool ConfirmRuleRemoval { get; set; } = true;

    public event EventHandler AboutRequested;

    public event EventHandler SettingsLoaded;

    public event EventHandler LogoutRequested;

    public void Save() => Store.Save(this);
}

/// <summary>
/// The object the user picked in a list; the main window opens it.
/// </summary>
internal sealed class ObjectSelection
{
    public static ObjectSelection Current { get; } = new ObjectSelection();

    public event EventHandler<BaseObject> Selected;

    public void Clear() => Selected = null;
}

/// <summary>
/// The shortlist the user asked to open; the main window shows it in a tab.
/// </summary>
internal sealed class ShortlistSource
{
    public static ShortlistSource Current { get; } = new ShortlistSource();

    public event EventHandler<ShortlistEventArgs> Opened;

    public void Refresh()
    {
    }
}

internal sealed class ShortlistEventArgs : EventArgs
{
    public ShortlistEventArgs(Shortlist shortlist) => Shortlist = shortlist;

    public Shortlist Shortlist { get; }
}

internal sealed class ItemsEventArgs : EventArgs
{
    public ItemsEventArgs(IEnumerable items, bool refreshFilters)
    {
        Items = items;
        RefreshFilters = refreshFilters;
    }

    public IEnumerable Items { get; }

    public bool RefreshFilters { get; }
}

internal sealed class ObjectSelectedEventArgs : EventArgs
{
    public ObjectSelectedEventArgs(object selected) => Object = selected;

    public object Object { get; }
}

/// <summary>
/// What the editor's pages ask of the main window: open objects, refresh, redo the tab strip.
/// </summary>
internal static class PageEvents
{
    public static event EventHandler<ItemsEventArgs> ItemsOpened;

    public static event EventHandler<ObjectSelectedEventArgs> ObjectSelected;

    public static event EventHandler<System.ComponentModel.RefreshEventArgs> RefreshRequested;

    public static event EventHandler<System.ComponentModel.RefreshEventArgs> TabsChanged;
}

internal static class ChangeHandlers
{
    internal delegate void ActionHandler(Type type, object value);
}

/// <summary>
/// Tells the results tab that a page found new items of a type.
/// </summary>
internal sealed class ItemsChangedNotifier
{
    public static ItemsChangedNotifier Current { get; } = new ItemsChangedNotifier();

    public event ChangeHandlers.ActionHandler Changed;

    public void Notify(Type type, object value) => Changed?.Invoke(type, value);
}

/// <summary>
/// The signed-in user's name and the folder last worked in.
/// </summary>
internal sealed class AppSession
{
    public static AppSession Instance { get; } = new AppSession();

    public string UserName { get; set; } = Environment.UserName;

    public string LastFolder { get; set; } = Environment.CurrentDirectory;
}

/// <summary>
/// The folders opened lately, newest first.
/// </summary>
internal sealed class RecentFiles
{
    public static RecentFiles Current { get; } = new RecentFiles();

    private readonly List<string> folders = new List<string>();

    public void Add(string folder)
    {
        folders.Remove(folder);
        folders.Insert(0, folder);
    }
}

/// <summary>
/// Turns the zoom value into a scale.
/// </summary>
internal sealed class ZoomTransform : IValueConverter
{
    public static ZoomTransform Instance { get; } = new ZoomTransform();

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        double zoom = (double)value;
        return new ScaleTransform(zoom, zoom);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
}

/// <summary>
/// Opens a file with the program the system gives it.
/// </summary>
internal static class FileLauncher
{
    public static void Open(string path) => Process.Start(path);
}

/// <summary>
/// Where the editor's version comes from.
/// </summary>
internal sealed class AppInfo
{
    public static AppInfo Current { get; } = new AppInfo();

    public AssemblyName Product => typeof(AppInfo).Assembly.GetName();
}

/// <summary>
/// The error box of an operation that failed.
/// </summary>
internal static class ErrorDialog
{
    public static void Show(string message) => MessageBox.Show(Application.Current.MainWindow, message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
}

/// <summary>
/// Logs an error and keeps it for the report.
/// </summary>
internal static class ExceptionHandler
{
    public static void HandleError(ILogger logger, Exception exception) => logger.LogError(exception);
}

/// <summary>
/// The main window of the editor, as the views reach it.
/// </summary>
internal interface GameHost
{
}
