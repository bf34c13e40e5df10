using System;
using System.Collections.Generic;
using FMRTE_Framework.DataManagment;
using Fmrte.Licensing;
using Fmrte.Licensing.Models;

namespace Views;

internal enum ServiceState
{
    None,
    Open
}

/// <summary>
/// The running host the main window's services come from.
/// </summary>
internal sealed class AppHost
{
    public static AppHost Current { get; } = new AppHost();
}

/// <summary>
/// Opens the game through the framework, refreshes it while it runs and closes it again; it
/// tells the window when a game is opened, loaded or not found.
/// </summary>
internal sealed class AppServiceHost
{
    private readonly AppHost host;
    private FMGameData data;

    public AppServiceHost(AppHost host)
    {
        this.host = host;
    }

    public event EventHandler Opened;

    public event EventHandler Loaded;

    public event EventHandler NotFound;

    public bool IsLoading { get; private set; }

    public ServiceState State { get; private set; }

    public Dictionary<object, object> Cache { get; } = new Dictionary<object, object>();

    public LicenseStatusEnum LicenseStatus => LicenseManager.Current.Status;

    /// <summary>
    /// Reads the game the framework is attached to. Without a game with an open save, NotFound is
    /// raised and there is no document.
    /// </summary>
    public EditorDocument Open(PageFactory factory)
    {
        IsLoading = true;
        try
        {
            data = GameLoader.Load();
            if (data == null)
            {
                NotFound?.Invoke(this, EventArgs.Empty);
                return null;
            }
            State = ServiceState.Open;
            return new EditorDocument(data);
        }
        finally
        {
            IsLoading = false;
        }
    }

    /// <summary>
    /// Tells the window that the game it now holds is open and loaded.
    /// </summary>
    public void Announce()
    {
        if (State == ServiceState.Open)
        {
            Opened?.Invoke(this, EventArgs.Empty);
            Loaded?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Reads the open game's lists again; with nothing open, nothing happens.
    /// </summary>
    public void Refresh(bool force)
    {
        if (data != null)
        {
            GameLoader.Refresh(data);
        }
    }

    public void Unload()
    {
        data = null;
        State = ServiceState.None;
        Cache.Clear();
    }
}
