/*
 * Drives a draggable modal prompt. The caller sets the title, body, button and check box texts,
 * picks which controls to show, and then opens the window with ShowDialog. Either button sets
 * DialogResult, and getChecked reads the box afterwards.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dialogs
{
    sealed partial class PromptWindow : System.Windows.Window
    {
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // A press anywhere that no child control handles starts moving the window.
            DragMove();
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the window and becomes ShowDialog's return value, so the
            // window must have been opened with ShowDialog.
            DialogResult = true;
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
        public void setTitle(string str)
        {
            this.lblTitle.Content = str;
        }
        public void setBody(string str)
        {
            this.txtMessage.Text = str;
        }
        public void setLeftButton(string str)
        {
            this.btnYes.Content = str;
        }
        public void setRightButton(string str)
        {
            this.btnNo.Content = str;
        }
        public void setCheckBox(string str)
        {
            this.chkBox.Content = str;
        }
        public bool getChecked()
        {
            // IsChecked is nullable, so the cast needs the box to hold true or false, not the
            // indeterminate null.
            return (bool)chkBox.IsChecked;
        }
        public void setChecked(bool state)
        {
            this.chkBox.IsChecked = state;
        }

        public void showLeftButton(bool cont)
        {
            // Collapsed takes the control out of the layout, not only out of sight.
            if (cont)
                btnYes.Visibility = Visibility.Visible;
            else
                btnYes.Visibility = Visibility.Collapsed;
        }
        public void showRightButton(bool cont)
        {
            if (cont)
                btnNo.Visibility = Visibility.Visible;
            else
                btnNo.Visibility = Visibility.Collapsed;
        }
        public void showCheckBox(bool cont)
        {
            if (cont)
                chkBox.Visibility = Visibility.Visible;
            else
                chkBox.Visibility = Visibility.Collapsed;
        }
    }
}
