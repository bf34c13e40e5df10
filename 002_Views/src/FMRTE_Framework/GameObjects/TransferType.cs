/*
 * Loan is 1, TransferOffer 2 and EndOfContractOffer 0x12 (18); zero is unnamed.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum TransferType
    {
        Loan = 1,
        EndOfContractOffer = 0x12,
        TransferOffer = 2,
    }
}
