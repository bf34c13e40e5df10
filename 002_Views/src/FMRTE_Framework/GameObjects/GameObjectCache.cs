using System.Collections.Generic;
using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// The loaded players and clubs as the wage contributions look them up.
    /// </summary>
    internal sealed class GameObjectCache
    {
        public static readonly GameObjectCache Instance = new GameObjectCache();

        /// <summary>
        /// Stands for "none" where a player or a club is expected.
        /// </summary>
        public static readonly NullGameObject NULL = new NullGameObject();

        public List<Player> Players
        {
            get { return ObjectManager.Players; }
        }

        public Club GetClub(uint address)
        {
            return ObjectManager.Clubs.Find(c => c.MemoryAddress == (int)address);
        }
    }

    /// <summary>
    /// The "none" object, at address 0: read as a player or a club it is null.
    /// </summary>
    internal sealed class NullGameObject : BaseObject
    {
        public NullGameObject()
            : base(0u)
        {
        }

        public static implicit operator Player(NullGameObject none) { return null; }
        public static implicit operator Club(NullGameObject none) { return null; }
    }
}
