/*
 * Five states are numbered 1 to 5; zero, the default, has no name.
 */
namespace FMRTE_Framework.GameObjects
{
    enum StadiumState
    {
        Planned = 1,
        UnderConstruction = 2,
        Open = 3,
        UnderRenovation = 4,
        Closed = 5,
    }
}
