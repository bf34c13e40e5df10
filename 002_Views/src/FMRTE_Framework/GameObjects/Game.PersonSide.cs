using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;

namespace FMRTE_Framework
{
    /// <summary>
    /// The loaded game's kind and data as the person-side objects ask for them.
    /// </summary>
    internal partial class Game
    {
        /// <summary>
        /// The game year the loaded version belongs to, by its major number.
        /// </summary>
        public static FMGame Type
        {
            get { return (FMGame)Globals.GameVersion; }
        }

        /// <summary>
        /// Stands for "no player": the record at address 0.
        /// </summary>
        public static readonly Player NullPlayer = new Player(0);

        internal static class InjuryDatabase
        {
            /// <summary>
            /// The loaded injury whose record is at this address; null when there is none.
            /// </summary>
            public static Injury GetInjuryByID(uint address)
            {
                return ObjectManager.Injuries.Find(i => i.uniqueKey == address);
            }
        }
    }

    /// <summary>
    /// Game years by their major version number.
    /// </summary>
    internal enum FMGame
    {
        FM07 = 7,
        FM08 = 8
    }
}
