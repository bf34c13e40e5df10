using FMRTE_Framework.GameObjects;

namespace FMRTE_Framework.DataManagment
{
    /// <summary>
    /// The game data of the attached process. It hands the build ProcessManager picked on to the
    /// game objects and loads their lists; validSaveGame is false when no supported build accepts
    /// the process, as when the game runs with no save game open (its date is then no plausible
    /// date).
    /// </summary>
    public class FMGameData
    {
        public bool validSaveGame;

        public FMGameData()
        {
            Global.setGameVersion(ProcessManager.Version);
            validSaveGame = ProcessManager.Version != null;
            if (validSaveGame)
                ObjectManager.dataUpdate();
        }
    }
}
