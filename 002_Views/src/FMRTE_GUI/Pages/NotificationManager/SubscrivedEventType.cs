/*
 * Implicit values 0 to 4, so None is 4 and Wonderkids is the default.
 */
namespace FMRTE_GUI.Pages.NotificationManager
{
    public enum SubscrivedEventType
    {
        Wonderkids,
        Player,
        Staff,
        Club,
        None
    }
}
