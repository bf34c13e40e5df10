using System.Collections.Generic;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;

namespace FMRTE_GUI
{
    /// <summary>
    /// Proxy of the editor's loaded lists, as its windows and pages name them: each member is the
    /// list the framework's ObjectManager holds for the loaded game.
    /// </summary>
    internal static class fg
    {
        public static List<Player> caj { get { return ObjectManager.Players; } }
        public static List<Staff> cap { get { return ObjectManager.NonPlayingStaff; } }
        public static List<Club> cam { get { return ObjectManager.Clubs; } }
        public static List<Team> can { get { return ObjectManager.Teams; } }
        public static List<Stadium> cao { get { return ObjectManager.Stadiums; } }
        public static List<Nation> cbb { get { return ObjectManager.Countries; } }
    }
}
