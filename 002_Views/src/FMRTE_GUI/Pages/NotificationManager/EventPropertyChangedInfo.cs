using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;
using WinF = System.Windows.Forms;

namespace FMRTE_GUI.Pages.NotificationManager
{
    /// <summary>
    /// One changed property of a game object, holding its value before and after the change.
    /// </summary>
    public class EventPropertyChangedInfo
    {
        public EventPropertyChangedInfo()
        {
        }

        /// <summary>
        /// The change a condition's holder saw: its object, its property, and its values when
        /// watching began and now.
        /// </summary>
        public EventPropertyChangedInfo(PropertyValueHolder holder)
        {
            ObjectID = holder.ObjectID;
            ObjectName = holder.ObjectName;
            PropertyFullPath = holder.PropertyFullPath;
            PropertyName = holder.PropertyIntName;
            ChangeType = holder.ChangeType.ToString();
            OriginalValue = holder.InitialValue;
            CurrentValue = holder.Value;
        }

        public int ObjectID { get; set; }
        public object OriginalValue { get; set; }
        public object CurrentValue { get; set; }
        public string PropertyFullPath { get; set; }
        public string PropertyName { get; set; }
        public string ChangeType { get; set; }
        public string ObjectName { get; set; }
    }
}
