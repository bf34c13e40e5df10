using System.Collections.Generic;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;

namespace FMRTE_GUI.windows
{
    /// <summary>
    /// Proxy of the loaded game's lists as the staff swap window names them: the framework's
    /// ObjectManager lists.
    /// </summary>
    internal sealed class Database
    {
        public static readonly Database Instance = new Database();

        public List<Club> Clubs { get { return ObjectManager.Clubs; } }
        public List<Staff> AllStaff { get { return ObjectManager.NonPlayingStaff; } }
        public List<Player> Players { get { return ObjectManager.Players; } }
        public List<Team> Teams { get { return ObjectManager.Teams; } }
        public List<Nation> Nations { get { return ObjectManager.Countries; } }

        /// <summary>
        /// The managers' training records. No table in the project locates them in the game, so
        /// none is loaded and the list is empty.
        /// </summary>
        public List<Training> Trainings { get { return new List<Training>(); } }
    }
}
