using System;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// A human manager: a staff member whose record the game extends with the manager's own
    /// block. GamerOffsets count from that block; the staff record lies ManagerAddress bytes from
    /// it.
    /// </summary>
    [Serializable]
    internal class Gamer : Staff
    {
        public Gamer(uint id)
            : base(id)
        {
        }

        public Gamer(int id)
            : this((uint)id)
        {
        }

        /// <summary>
        /// Address GamerOffsets count from.
        /// </summary>
        public int GamerAddress
        {
            get { return (int)_id - GamerOffsets.ManagerAddress; }
        }

        public GamerMentalAttributes GamerMentalAttributes
        {
            get { return new GamerMentalAttributes(GamerAddress); }
        }
    }
}
