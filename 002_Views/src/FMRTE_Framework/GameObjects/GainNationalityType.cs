/*
 * Automatic is 1 and OnRequest is 2; zero, the default, has no name.
 */
namespace FMRTE_Framework.GameObjects
{
    enum GainNationalityType
    {
        Automatic = 1,
        OnRequest = 2,
    }
}
