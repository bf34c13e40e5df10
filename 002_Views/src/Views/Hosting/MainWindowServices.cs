using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Fmrte.Mvvm.ViewModels;
using FMRTE_Framework.GameObjects;
using Norvatec.Framework.Settings;
using Norvatec.Windows.Helpers.WindowPlacement;

namespace Views;

/// <summary>
/// How pages are made for the open game: whether the editor builds them, and whether it keeps a
/// page once built.
/// </summary>
internal sealed class PageFactory
{
    public bool IsEnabled { get; set; }

    public bool IsCached { get; set; }
}

/// <summary>
/// The toolbar's view of the game: while a game is open it follows the object the game shows on
/// its current screen.
/// </summary>
internal sealed class MainToolbar
{
    public EditorDocument Document { get; private set; }

    public BaseObject CurrentObject { get; private set; }

    public void Attach(EditorDocument document) => Document = document;

    /// <summary>
    /// Reads the game's current object about once a second until the token is cancelled.
    /// </summary>
    public void Synchronize(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            CurrentObject = Document?.CurrentObject;
            token.WaitHandle.WaitOne(1000);
        }
    }

    public void Reset()
    {
        Document = null;
        CurrentObject = null;
    }
}

/// <summary>
/// Loads a folder the user picked: it becomes the folder last worked in and the first of the
/// recent ones.
/// </summary>
internal sealed class FolderLoader
{
    public Window Owner { get; set; }

    public string folder;

    public void LoadFolderAsync(LoadingViewModel viewModel, CancellationToken token)
    {
        if (token.IsCancellationRequested || string.IsNullOrEmpty(folder))
        {
            return;
        }
        viewModel.Message = folder;
        AppSession.Instance.LastFolder = folder;
        RecentFiles.Current.Add(folder);
    }
}

/// <summary>
/// The work the editor does once its window is up, in the order it was added.
/// </summary>
internal sealed class StartupTasks
{
    private readonly List<Func<Task>> tasks = new List<Func<Task>>();

    public static StartupTasks Current { get; } = new StartupTasks();

    public void Add(Func<Task> task) => tasks.Add(task);

    /// <summary>
    /// Runs every task; with once, each runs only this time.
    /// </summary>
    public async Task RunAsync(bool once)
    {
        Func<Task>[] toRun = tasks.ToArray();
        if (once)
        {
            tasks.Clear();
        }
        foreach (Func<Task> task in toRun)
        {
            await task().ConfigureAwait(false);
        }
    }
}

/// <summary>
/// A link the user followed; the editor restarts itself only for one the user confirmed.
/// </summary>
internal sealed class LinkItem
{
    public bool IsConfirmed { get; set; }
}

/// <summary>
/// The editor's keyboard shortcuts: a key with its modifiers runs a command in every window.
/// </summary>
internal sealed class HotKeyRegistry
{
    private readonly Dictionary<KeyGesture, RoutedCommand> hotKeys = new Dictionary<KeyGesture, RoutedCommand>();

    internal static HotKeyRegistry Default { get; } = new HotKeyRegistry();

    internal static HotKeyRegistry Current { get; private set; }

    internal void Add(KeyGesture gesture, RoutedCommand command) => hotKeys[gesture] = command;

    /// <summary>
    /// Makes the registry the one in use and binds its keys in every window.
    /// </summary>
    internal static void Register(HotKeyRegistry registry)
    {
        Current = registry;
        foreach (KeyValuePair<KeyGesture, RoutedCommand> hotKey in registry.hotKeys)
        {
            CommandManager.RegisterClassInputBinding(typeof(Window), new InputBinding(hotKey.Value, hotKey.Key));
        }
    }
}

/// <summary>
/// The commands the pages raise for the main window to carry out.
/// </summary>
internal static class PageController
{
    public static RoutedCommand OpenExternalWindowCommand { get; } = new RoutedCommand(nameof(OpenExternalWindowCommand), typeof(PageController));
}

/// <summary>
/// The about box: the editor's name and version.
/// </summary>
internal static class AboutWindow
{
    public static void ShowFor(Window owner)
    {
        MessageBox.Show(owner, owner.Title + Environment.NewLine + AppInfo.Current.Product.Version, AppInfo.Current.Product.Name);
    }
}

/// <summary>
/// The user's session with the editor's web service. No sign-in server is to be had: a logout
/// forgets the saved credentials, and nothing else happens.
/// </summary>
internal sealed class UserSession
{
    public static UserSession Current { get; } = new UserSession();

    public void Logout(string credentials)
    {
        if (credentials != null && credentials == AppSettings.Instance.Credentials)
        {
            AppSettings.Instance.Credentials = null;
            AppSettings.Instance.Save();
        }
    }
}

/// <summary>
/// Puts the main window where the settings last saw it, and reads where it is now.
/// </summary>
internal static class WindowPlacement
{
    /// <summary>
    /// The saved rectangle is applied only when it is at least the window's current size.
    /// </summary>
    public static void Restore(IntPtr handle, WindowPosition position, double width, double height)
    {
        WindowPlacementHelper.SetPlacement(handle, position, height, width);
    }
}

internal static class WindowHelper
{
    public static WindowPosition Convert(Window window) => WindowPlacementHelper.GetPlacement(new WindowInteropHelper(window).Handle);
}

internal enum DocumentStatus
{
    None,
    Loaded
}

/// <summary>
/// A league as the window checks it before it works on it.
/// </summary>
internal sealed class Ajz
{
    public DocumentStatus Status { get; set; }

    public bool IsLocked { get; set; }
}

/// <summary>
/// How the editor was started: in debug mode it logs more.
/// </summary>
internal sealed partial class Act
{
    public static Act Instance { get; } = new Act();

    public bool IsDebugMode { get; } = System.Diagnostics.Debugger.IsAttached;
}

/// <summary>
/// The game the window works on now, for the pages that look it up.
/// </summary>
internal static class Watcher
{
    public static EditorDocument Document { get; private set; }

    public static void Attach(EditorDocument document) => Document = document;
}

/// <summary>
/// Where the language file the windows bind their texts to lies: Languages beside the program, in
/// the UI culture's name.
/// </summary>
internal static class LocaleResources
{
    public static Uri Source => new Uri(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages", TextLocalizationManager.Culture.Name + ".xml"));
}
