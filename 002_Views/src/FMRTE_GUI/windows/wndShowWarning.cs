/*
 * Modal confirmation window that callers configure through write-only properties for title,
 * message, button captions and checkbox text, and whose buttons and checkbox can each be hidden.
 * OK and Cancel set DialogResult to true or false, which closes a window opened with ShowDialog
 * and returns that value; DontShow then reports the checkbox state.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using FMRTE_GUI.Core.Exporters;

namespace FMRTE_GUI.windows
{
    internal partial class wndShowWarning : Window
    {
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // Lets the user drag the window by pressing anywhere on it.
            DragMove();
        }
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        public string SetTitle { set { lblTitle.Content = value; } }
        public string SetText { set { txtMessage.Text = value; } }
        public string SetOKButtonText { set { btnOk.Content = value; } }
        public string SetCancelButtonText { set { btnCancel.Content = value; } }
        public string SetBoolText { set { chkItem.Content = value; } }
        public bool DontShow { get { return (bool)chkItem.IsChecked; } set { chkItem.IsChecked = value; } }
        /// <summary>
        /// These setters use Hidden, not Collapsed, so a hidden control still occupies its layout
        /// space.
        /// </summary>
        public bool EnableOKButton { set { if (value) { btnOk.Visibility = Visibility.Visible; } else { btnOk.Visibility = Visibility.Hidden; } } }
        public bool EnableCancelButton { set { if (value) { btnCancel.Visibility = Visibility.Visible; } else { btnCancel.Visibility = Visibility.Hidden; } } }
        public bool EnableCheckBox { set { if (value) { chkItem.Visibility = Visibility.Visible; } else { chkItem.Visibility = Visibility.Hidden; } } }
    }
}
