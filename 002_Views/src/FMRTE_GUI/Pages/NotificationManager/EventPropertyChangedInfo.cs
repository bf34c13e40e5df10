/*
 * Carries one watched property's change as plain values: the object's id and name, the property's
 * path and name, its initial and current values, and the change type as text. The copying
 * constructor fills every field from a PropertyValueHolder, and the empty one leaves them for a
 * caller to set.
 */
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;
using WinF = System.Windows.Forms;

namespace FMRTE_GUI.Pages.NotificationManager
{
    public class EventPropertyChangedInfo
    {
        public int ObjectID { get; set; }
        public object OriginalValue { get; set; }
        public object CurrentValue { get; set; }
        public string PropertyFullPath { get; set; }
        public string PropertyName { get; set; }
        public string ChangeType { get; set; }
        public string ObjectName { get; set; }

        public EventPropertyChangedInfo() { }

        /// <summary>
        /// Takes what a watched property holds at the moment its condition fired.
        /// </summary>
        public EventPropertyChangedInfo(PropertyValueHolder h)
        {
            ObjectID = h.ObjectID;
            OriginalValue = h.InitialValue;
            CurrentValue = h.Value;
            PropertyFullPath = h.PropertyFullPath;
            PropertyName = h.PropertyIntName;
            // ChangeType is stored as the ToString text of the holder's value rather than as its
            // own type.
            ChangeType = h.ChangeType.ToString();
            ObjectName = h.ObjectName;
        }
    }
}
