using System;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;

namespace Views;

/// <summary>
/// Reads the game through the framework, the way the main editor does on its Load button: the
/// game process is searched for again when none is attached or it has exited, then its build is
/// picked and its lists are read when a save is open.
/// </summary>
internal static class GameLoader
{
    /// <summary>
    /// The game's data, or null when no game runs, it may not be opened, or no supported build
    /// with an open save is found.
    /// </summary>
    internal static FMGameData Load()
    {
        if (ProcessManager.FMProcess == null || ProcessManager.FMProcess.Process.HasExited)
        {
            ProcessManager.isLoaded = GameLoadedStatus.UNKNOWN;
        }
        if (!ProcessManager.gameDetected)
        {
            return null;
        }
        ProcessManager.FMProcess = ProcessManager.LoadProcess(FullGameVersions.NONE);
        if (ProcessManager.FMProcess == null || ProcessManager.FMProcess.Pointer == IntPtr.Zero)
        {
            return null;
        }
        FMGameData data = new FMGameData();
        return data.validSaveGame && ObjectManager.DataLoaded == GameLoadedStatus.Loaded ? data : null;
    }

    /// <summary>
    /// Reads the lists of an open game again.
    /// </summary>
    internal static void Refresh(FMGameData data) => ObjectManager.dataUpdate();
}
