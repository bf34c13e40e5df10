namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// The clubs and the state of a transfer offer.
    /// </summary>
    internal static class TransferOffer
    {
        /// <summary>
        /// Address of the buying side's team; 0 when there is none.
        /// </summary>
        public static uint GetClubBPointer(TransferInfo info)
        {
            Team buyer = info.BuyerTeam;
            return buyer == null ? 0 : buyer.Address;
        }

        public static TransferStage GetOfferStatus(TransferInfo info)
        {
            return info.Status;
        }

        /// <summary>
        /// Address of the team the player leaves.
        /// </summary>
        public static uint GetClubAPointer(TransferDate info)
        {
            Player player = info.Player;
            return player == null ? 0 : player.TeamAddress;
        }
    }
}
