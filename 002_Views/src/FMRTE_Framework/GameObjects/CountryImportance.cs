/*
 * Members are listed out of order; by value they rise from VeryLow 1 to VeryHigh 4.
 */
namespace FMRTE_Framework.GameObjects
{
    enum CountryImportance
    {
        VeryHigh = 4,
        Low = 2,
        High = 3,
        VeryLow = 1,
    }
}
