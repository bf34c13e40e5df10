using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.GameObjects
{
    // Look-ups of a loaded object by its record address, in ObjectManager's lists.

    internal static class PlayersCache
    {
        public static Player GetPlayerFromOffset(uint address)
        {
            return ObjectManager.Players.Find(p => p.MemoryAddress == (int)address);
        }
    }

    internal static class TeamsCache
    {
        public static Team GetTeamFromOffset(uint address)
        {
            return ObjectManager.Teams.Find(t => t.MemoryAddress == (int)address);
        }
    }

    internal static class NationsCache
    {
        public static Nation GetNationFromOffset(uint address)
        {
            return ObjectManager.Countries.Find(n => n.MemoryAddress == (int)address);
        }
    }

    internal static class AgreementsCache
    {
        /// <summary>
        /// Stands for "no agreement".
        /// </summary>
        public static readonly Agreement NullAgreement = new Agreement(0);

        public static bool Contains(uint address)
        {
            return GetAgreementFromOffset(address) != null;
        }

        public static Agreement GetAgreementFromOffset(uint address)
        {
            return ObjectManager.Agreements.Find(a => a.MemoryAddress == (int)address);
        }
    }
}

namespace FMRTE_Framework.GameObjects
{
    using System.Collections.Generic;
    using FMRTE_Framework.DataManagment;

    /// <summary>
    /// The loaded players and staff as the retirement list looks them up.
    /// </summary>
    internal static class Manager
    {
        internal static class Player
        {
            /// <summary>
            /// Each player's record address by the number retirements name the player by.
            /// </summary>
            public static Dictionary<int, uint> InternalIndex
            {
                get
                {
                    Dictionary<int, uint> index = new Dictionary<int, uint>();
                    foreach (GameObjects.Player player in ObjectManager.Players)
                        index[player.SID] = (uint)player.MemoryAddress;
                    return index;
                }
            }

            public static List<GameObjects.Player> List
            {
                get { return ObjectManager.Players; }
            }

            public static GameObjects.Player From(uint address)
            {
                return PlayersCache.GetPlayerFromOffset(address);
            }
        }

        internal static class Staff
        {
            public static List<GameObjects.Staff> List
            {
                get { return ObjectManager.NonPlayingStaff; }
            }
        }
    }

    /// <summary>
    /// Retirement numbers below FullnameStart name referees (README, "Tables without values").
    /// </summary>
    internal static class SendInfo
    {
        public static int FullnameStart;
    }
}

namespace FMRTE_Framework.GameObjects
{
    using System.Collections.Generic;
    using FMRTE_Framework.DataManagment;

    /// <summary>
    /// The loaded staff, and the staff member the game shows (the one the editor works on).
    /// </summary>
    internal static class StaffData
    {
        public static List<Staff> AllStaff
        {
            get { return ObjectManager.NonPlayingStaff; }
        }

        public static Staff CurrentStaff
        {
            get { return Global.ActiveObject as Staff; }
        }
    }

    internal static class UserInterface
    {
        public static List<Staff> Technical_FFBStaff
        {
            get { return StaffData.AllStaff; }
        }
    }

    internal static class Editor
    {
        public static Staff SelectedStaff
        {
            get { return StaffData.CurrentStaff; }
        }
    }

    internal static class GameDatabase
    {
        public static List<Staff> StaffList
        {
            get { return StaffData.AllStaff; }
        }
    }

    internal enum StaffRole
    {
        Coach
    }

    internal static class StaffRoles
    {
        /// <summary>
        /// A staff member has a role when their ability in it is above 0.
        /// </summary>
        public static bool Has(Staff staff, StaffRole role)
        {
            return staff != null && role == StaffRole.Coach && staff.RolesAttributes.Coach > 0;
        }
    }
}
