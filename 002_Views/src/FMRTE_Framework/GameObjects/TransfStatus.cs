/*
 * This is not a flags enum; Nonstatus, Interested and Listed count on from 0x40 (64) as 65 to 67.
 */
namespace FMRTE_Framework.GameObjects
{
    public enum TransfStatus
    {
        TransListed = 1,
        TransNone = 4,
        TransByRequ = 8,
        TransNotForSale = 0x10,
        LoanNone = 0,
        Loan = 2,
        LoanNotFor = 0x40,
        Nonstatus,
        Interested,
        Listed,
    }
}
