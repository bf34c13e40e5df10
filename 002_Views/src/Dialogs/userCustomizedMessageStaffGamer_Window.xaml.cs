/*
 * Provides a chromeless prompt that the caller sets up before showing it: the message, input text,
 * button captions, option caption and state, and which of the two buttons and the option box are
 * visible. Confirm closes it with a true result and dismiss with a false one. Afterwards, the
 * caller reads the option state through IsOptionChecked.
 */
using System.Windows;
using System.Windows.Input;

namespace Dialogs
{
    internal sealed partial class OptionDialog
    {
        public OptionDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// There is no window chrome, so a left-button press anywhere drags the window.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }

        private void buttonConfigPer_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        public void SetMessage(string message)
        {
            MessageLabel.Content = message;
        }

        public void SetInputText(string text)
        {
            InputTextBox.Text = text;
        }

        public void SetConfirmText(string text)
        {
            ConfirmButton.Content = text;
        }

        public void SetDismissText(string text)
        {
            DismissButton.Content = text;
        }

        public void SetOptionText(string text)
        {
            OptionCheckBox.Content = text;
        }

        public bool IsOptionChecked()
        {
            // Reads the nullable checked state through Value, so it relies on the box not being
            // left in the indeterminate state.
            return OptionCheckBox.IsChecked.Value;
        }

        public void SetOptionChecked(bool isChecked)
        {
            OptionCheckBox.IsChecked = isChecked;
        }

        /// <summary>
        /// Collapsed, unlike Hidden, frees the button's slot in the horizontal panel, so hiding
        /// confirm moves dismiss into the left position.
        /// </summary>
        public void SetConfirmVisible(bool visible)
        {
            if (visible)
            {
                ConfirmButton.Visibility = Visibility.Visible;
            }
            else
            {
                ConfirmButton.Visibility = Visibility.Collapsed;
            }
        }

        public void SetDismissVisible(bool visible)
        {
            if (visible)
            {
                DismissButton.Visibility = Visibility.Visible;
            }
            else
            {
                DismissButton.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Collapsing the option box removes its row and bottom margin from the layout, instead of
        /// leaving an empty gap.
        /// </summary>
        public void SetOptionVisible(bool visible)
        {
            if (visible)
            {
                OptionCheckBox.Visibility = Visibility.Visible;
            }
            else
            {
                OptionCheckBox.Visibility = Visibility.Collapsed;
            }
        }
    }
}
