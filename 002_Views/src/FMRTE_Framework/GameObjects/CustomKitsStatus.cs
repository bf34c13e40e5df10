/*
 * NotSet is zero and so the default; Enabled is 1 and Disabled is 2.
 */
namespace FMRTE_Framework.GameObjects
{
    enum CustomKitsStatus
    {
        NotSet = 0,
        Enabled = 1,
        Disabled = 2,
    }
}
