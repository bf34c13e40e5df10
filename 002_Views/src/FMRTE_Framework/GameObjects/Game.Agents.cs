using System.Collections.Generic;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;

namespace FMRTE_Framework
{
    /// <summary>
    /// The running game as the agents ask for it (Game.Instance.Version).
    /// </summary>
    internal partial class Game
    {
        public static readonly Game Instance = new Game();

        public GameBuild Version = new GameBuild();
    }

    /// <summary>
    /// What the agents ask of the running build. No version in the tree gives its search kind, so
    /// Search stays 0.
    /// </summary>
    internal sealed class GameBuild
    {
        public int Search;
    }

    /// <summary>
    /// Which objects an agent's lists may hold (NORVATECUtilities.IsAllowed).
    /// </summary>
    internal enum AllowedType
    {
        Objects
    }

    internal static class NORVATECUtilities
    {
        /// <summary>
        /// An object is allowed when the editor's loaded lists hold its record.
        /// </summary>
        public static bool IsAllowed(Player player, AllowedType type)
        {
            return ObjectManager.Players.Exists(p => p.wMemberOffset == player.wMemberOffset);
        }
    }
}
