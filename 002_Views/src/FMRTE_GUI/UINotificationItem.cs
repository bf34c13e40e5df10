/*
 * Data holder that pairs an attribute trigger kind with a value change type.
 */
using FMRTE_GUI.Pages;
using FMRTE_GUI.Pages.NotificationManager;

namespace FMRTE_GUI
{
    public class UINotificationItem
    {
        public AttributeTriggerKind TriggerKind { get; set; }
        public ValueChangeType ChangeType { get; set; }
    }
}
