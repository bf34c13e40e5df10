using System.Collections.Generic;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    partial class PlayerClause
    {
        /// <summary>
        /// The clause's kind, told by the marker in its first word.
        /// </summary>
        public ClauseType ClauseType
        {
            get
            {
                int marker = flag;
                if (marker == PlayerClauseOffsets.flagSellOnClause)
                    return ClauseType.SellOnClause;
                if (marker == PlayerClauseOffsets.flagPlayerBuyBack)
                    return ClauseType.PlayerBuyBack;
                if (marker == PlayerClauseOffsets.flagAppearenceMoney)
                    return ClauseType.AppearenceMoney;
                return ClauseType.Unknown;
            }
        }

        public ClauseType ThePlayerClauseType
        {
            get { return ClauseType; }
        }

        public string GetRepresentingClauseHealth()
        {
            return ToStringDescription();
        }

        /// <summary>
        /// The list a club gives when its clause list cannot be read.
        /// </summary>
        internal static class EmptyClass
        {
            public static readonly List<PlayerClause> Instance = new List<PlayerClause>();
        }

        /// <summary>
        /// The loaded players and clubs the clause names.
        /// </summary>
        private static class GManager
        {
            internal static class MyData
            {
                public static List<Player> players
                {
                    get { return ObjectManager.Players; }
                }

                public static Club getClub(uint address)
                {
                    return ObjectManager.Clubs.Find(c => c.MemoryAddress == (int)address);
                }
            }
        }
    }
}
