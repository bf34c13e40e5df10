using System.Collections.Generic;
using System.Linq;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// The loaded game as the staff and transfer objects ask for it.
    /// </summary>
    internal static class Globals
    {
        /// <summary>
        /// Major number of the loaded version (11 for "11.3.0 ..."); 0 without one.
        /// </summary>
        public static int GameVersion
        {
            get
            {
                int major;
                if (Global.version == null || Global.version.Description == null || !int.TryParse(Global.version.Description.Split('.')[0], out major))
                    return 0;
                return major;
            }
        }

        public static List<Staff> StaffList
        {
            get { return ObjectManager.NonPlayingStaff; }
        }

        /// <summary>
        /// The loaded players who are staff members too.
        /// </summary>
        public static List<PlayerStaff> playerStaff
        {
            get { return ObjectManager.Players.OfType<PlayerStaff>().ToList(); }
        }

        internal static class Game
        {
            public static Team GetNationalTeam(Staff staff)
            {
                return staff.NationalTeam;
            }

            /// <summary>
            /// A staff member on the game's retirement list is archived.
            /// </summary>
            public static bool IsArchived(Staff staff)
            {
                return staff.RetireDate != null;
            }
        }

        internal static class Offsets
        {
            /// <summary>
            /// Where a staff record keeps the address of its roles.
            /// </summary>
            public static short GetRolesOffset(Staff staff)
            {
                return StaffOffsets.StaffRolesAddress;
            }
        }
    }
}
