/*
 * Sources 1 to 7 run without gaps; MiscDebt jumps to 15 and Unknown is 0x10 (16).
 */
namespace FMRTE_Framework.GameObjects
{
    public enum MoneyLoanedFrom
    {
        Bank = 1,
        Chairman = 2,
        CompanyVoluntaryAgreement = 3,
        PlayersUnion = 4,
        StateLoan = 5,
        SupportersTrustLoan = 6,
        GiftLoan = 7,
        MiscDebt = 15,
        Unknown = 0x10,
    }
}
