/*
 * Internal enum: Parent is 0, the default, and Feeder is 1.
 */
namespace FMRTE_GUI.Pages
{
    enum AffType
    {
        Parent = 0,
        Feeder = 1,
    }
}
