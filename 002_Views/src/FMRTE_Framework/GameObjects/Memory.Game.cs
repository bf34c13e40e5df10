using System;
using System.Collections.Generic;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;

namespace FMRTE_Framework
{
    /// <summary>
    /// The running game as the competition groups ask about it (Memory.Game), the officials'
    /// writes, and the objects the media sources reach (Memory.GameProcess).
    /// </summary>
    internal static partial class Memory
    {
        /// <summary>
        /// The flag tells int layouts of other game builds apart; the supported builds keep one.
        /// </summary>
        public static void WriteInt(int value, long address, bool flag) { WriteInt(value, address); }

        internal static class Game
        {
            /// <summary>
            /// Whether a patch of the editor is installed in the running game. The editor installs
            /// none, so none is present.
            /// </summary>
            public static bool HasPatch(FMRTEPatch patch)
            {
                return false;
            }

            /// <summary>
            /// Every supported build is a 32-bit game: its records hold 4-byte pointers.
            /// </summary>
            public static bool IsX64
            {
                get { return false; }
            }
        }

        /// <summary>
        /// The game's objects by address, as the media sources reach them
        /// (Memory.GameProcess.GameDate).
        /// </summary>
        internal static class GameProcess
        {
            internal static class GameDate
            {
                public static List<Club> Clubs { get { return ObjectManager.Clubs; } }
                public static readonly ObjectsByAddress<City> Cities = new ObjectsByAddress<City>(a => new City(a));
                public static readonly ObjectsByAddress<Continent> Continents = new ObjectsByAddress<Continent>(a => new Continent(a));
                public static readonly ObjectsByAddress<Nation> Nations = new ObjectsByAddress<Nation>(a => new Nation(a));
                public static readonly ObjectsByAddress<MediaType> MediaTypes = new ObjectsByAddress<MediaType>(a => new MediaType(a));
                public static readonly ObjectsByAddress<MediaSource> MediaSources = new ObjectsByAddress<MediaSource>(a => new MediaSource(a));
                public static readonly ObjectsByAddress<MediaClub> MediaClubs = new ObjectsByAddress<MediaClub>(a => new MediaClub(a));
            }
        }
    }

    /// <summary>
    /// The game object whose record lies at an address. An object holds no more than its address,
    /// so a new one equals any other made for the same record.
    /// </summary>
    internal sealed class ObjectsByAddress<T> where T : BaseObject
    {
        private readonly Func<uint, T> create;

        public ObjectsByAddress(Func<uint, T> create)
        {
            this.create = create;
        }

        public T Get(uint address)
        {
            return create(address);
        }
    }

    /// <summary>
    /// Patches of the editor that change how the game stores a value.
    /// </summary>
    internal enum FMRTEPatch
    {
        MoneyScale
    }
}
