/*
 * Groups run 1 to 5 from All to OtherStaff; zero is unnamed.
 */
namespace FMRTE_Framework.GameObjects
{
    enum TaxPersonType
    {
        All = 1,
        Foreigners = 2,
        Players = 3,
        NonPlayers = 4,
        OtherStaff = 5,
    }
}
