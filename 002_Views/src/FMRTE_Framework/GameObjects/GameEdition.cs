using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// The running game's edition as the clubs and kits ask for it (GameVersion.CurrentVersion).
    /// </summary>
    internal sealed class GameEdition
    {
        /// <summary>
        /// Builds of major version n belong to the game of year 2000 + n (the 11.x builds to 2011).
        /// </summary>
        public int Year
        {
            get { return 2000 + Globals.GameVersion; }
        }
    }

    internal static class GameEditionOfVersion
    {
        extension(GameVersion)
        {
            public static GameEdition CurrentVersion => new GameEdition();
        }
    }
}
