/*
 * Shows a message window whose label, input text, tick box and two buttons are set by the caller
 * through the setters before it is displayed. The OK and Cancel handlers set DialogResult, which
 * closes the window and becomes ShowDialog's true or false result. The caller can then read the
 * tick box through GetOptionChecked.
 */
namespace Dialogs {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    
    
    /// <summary>
    /// Interaction logic for MessageDialog.xaml
    /// </summary>
    internal sealed partial class MessageDialog : System.Windows.Window {
        /// <summary>
        /// DragMove only works while the left button is still down, so it is called from this
        /// handler and returns when the button is released.
        /// </summary>
        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e) {
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }
        
        /// <summary>
        /// Setting DialogResult closes the window. On a window opened with Show rather than
        /// ShowDialog, it throws InvalidOperationException.
        /// </summary>
        private void OkButton_Click(object sender, System.Windows.RoutedEventArgs e) {
            DialogResult = true;
        }
        
        private void CancelButton_Click(object sender, System.Windows.RoutedEventArgs e) {
            DialogResult = false;
        }
        
        public void SetMessage(string message) {
            MessageLabel.Content = message;
        }
        
        public void SetInputText(string text) {
            InputTextBox.Text = text;
        }
        
        public void SetOkButtonText(string text) {
            OkButton.Content = text;
        }
        
        public void SetCancelButtonText(string text) {
            CancelButton.Content = text;
        }
        
        public void SetOptionText(string text) {
            OptionCheckBox.Content = text;
        }
        
        public bool GetOptionChecked() {
            // IsChecked is a nullable bool, so Value throws InvalidOperationException if the box
            // is ever in the indeterminate null state.
            bool isChecked = OptionCheckBox.IsChecked.Value;
            return isChecked;
        }
        
        public void SetOptionChecked(bool isChecked) {
            OptionCheckBox.IsChecked = isChecked;
        }
        
        /// <summary>
        /// Collapsed rather than Hidden frees the button's space, so the right-aligned button row
        /// and the SizeToContent window shrink around what remains.
        /// </summary>
        public void SetOkButtonVisible(bool visible) {
            if ((visible == true)) {
                OkButton.Visibility = Visibility.Visible;
            }
            else {
                OkButton.Visibility = Visibility.Collapsed;
            }
        }
        
        public void SetCancelButtonVisible(bool visible) {
            if ((visible == true)) {
                CancelButton.Visibility = Visibility.Visible;
            }
            else {
                CancelButton.Visibility = Visibility.Collapsed;
            }
        }
        
        public void SetOptionVisible(bool visible) {
            if ((visible == true)) {
                OptionCheckBox.Visibility = Visibility.Visible;
            }
            else {
                OptionCheckBox.Visibility = Visibility.Collapsed;
            }
        }
    }
}
