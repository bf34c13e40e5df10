/*
 * Seven comparisons are numbered 0 to 6; Equal is zero and so the default.
 */
namespace FMRTE_GUI.Pages.NotificationManager
{
    public enum ValueChangeType
    {
        Equal = 0,
        GreaterThan = 1,
        LesserThan = 2,
        Increment = 3,
        HasChanged = 4,
        HasIncreased = 5,
        HasDecreased = 6
    }
}
