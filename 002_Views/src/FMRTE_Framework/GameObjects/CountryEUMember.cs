/*
 * No is 1 and Yes is 2, so zero, the default, is neither.
 */
namespace FMRTE_Framework.GameObjects
{
    enum CountryEUMember
    {
        No = 1,
        Yes = 2,
    }
}
