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
