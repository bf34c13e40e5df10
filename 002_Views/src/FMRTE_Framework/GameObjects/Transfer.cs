namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Classe que implementa as ofertas de transferencia
    /// </summary>
    internal sealed class Transfer : BaseObject
    {
        #region Constructor

        /// <summary>
        /// Class Constructor, called only when the object is created for the first time.
        /// </summary>
        /// <param name="pointer">Pointer for the <see cref="BaseObject"/> object.</param>
        /// <remarks>The <see cref="P:InternalObjectPointer"/> property is updated every time the <see cref="T:SOFObject"/> is visited.</remarks>
        public Transfer(uint pointer) : base(pointer) { }

        #endregion

        /// <summary>
        /// The game's transfer record of the player whose person address this is; null when the
        /// lists hold none.
        /// </summary>
        public TransferInfo Details
        {
            get { return DataManagment.ObjectManager.TransfInfo.Find(i => i.PlayerPersonAddress == MemoryAddress); }
        }

        /// <summary>
        /// The date the game keeps for that transfer; null when the lists hold none.
        /// </summary>
        public TransferDate Date
        {
            get { return DataManagment.ObjectManager.TransferDates.Find(d => d.Player != null && d.Player.PersonMemoryAddress == MemoryAddress); }
        }

        #region Private Methods
        /// <summary>
        /// Both checks must pass: a null club B pointer, or any status other than OFFER, makes this
        /// false.
        /// </summary>
        private bool IsTransferPlayerClubB(TransferInfo info)
        {
            return (TransferOffer.GetClubBPointer(info) != (uint)GameConstants.General.NULL && TransferOffer.GetOfferStatus(info) == GameConstants.Transfer.OFFER);
        }

        private bool IsTransferPlayerClubA(TransferDate info)
        {
            // True only when club A is this very object, compared by pointer.
            return (TransferOffer.GetClubAPointer(info) == this.p);
        }

        #endregion

    }
}
