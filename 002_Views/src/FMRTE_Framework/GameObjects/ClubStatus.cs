/*
 * Three statuses are numbered 1 to 3; zero, the default value, has no name.
 */
namespace FMRTE_Framework.GameObjects
{
    enum ClubStatus
    {
        Professional = 1,
        SemiProfessional = 2,
        Amateur = 3,
    }
}
