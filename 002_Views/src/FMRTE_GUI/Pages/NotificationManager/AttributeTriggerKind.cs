/*
 * And is 0, the default, and Or is 1.
 */
namespace FMRTE_GUI.Pages.NotificationManager
{
    public enum AttributeTriggerKind
    {
        And = 0,
        Or = 1
    }
}
