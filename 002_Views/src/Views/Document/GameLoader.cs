using FMRTE_Framework.DataManagment;

namespace Views;

/// <summary>
/// Reads the game through the framework, the way the main editor does on its Load button: a
/// fresh check for the game process, then the game data when a save is open.
/// </summary>
internal static class GameLoader
{
    /// <summary>
    /// The game's data, or null when no game runs or it has no save open.
    /// </summary>
    internal static FMGameData Load()
    {
        ProcessManager.isLoaded = false;
        ProcessManager.FMProcess = null;
        if (!ProcessManager.gameDetected || !ProcessManager.isLoaded)
        {
            return null;
        }
        FMGameData data = new FMGameData();
        return data.validSaveGame ? data : null;
    }

    /// <summary>
    /// Reads the lists of an open game again.
    /// </summary>
    internal static void Refresh(FMGameData data) => data.LoadData();
}
