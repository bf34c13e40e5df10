/*
 * Combines a text box and a scroll bar into one integer input whose current value is always read
 * back from the text. Arrow keys and the Value setter move the scroll bar. The scroll bar's
 * ValueChanged handler then rewrites the text and keeps any leading + or - the text already had.
 * Typed text is parsed on key release and pushed into the scroll bar, whose Minimum and Maximum
 * clamp it through WPF range coercion.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dialogs
{
    /// <summary>
    /// Interaction logic for NumericSpinner.xaml
    /// </summary>
    internal sealed partial class NumericSpinner : UserControl
    {
        /// <summary>
        /// Scratch field shared by every handler and both Value accessors; each parse overwrites
        /// it, so it holds only the latest number read or written.
        /// </summary>
        int numValue = 0;
        public NumericSpinner()
        {
            InitializeComponent();
        }

        private void OnInputKeyDown(object sender, KeyEventArgs e)
        {
            // Steps from the parsed text, not from the scroll bar: with text "7", Up sets Value to
            // 8, which moves the scroll bar and lets OnScrollBarValueChanged write "8" back.
            if (e.Key == Key.Up) this.Value = this.Value + 1;
            else if (e.Key == Key.Down) this.Value = this.Value - 1;
        }

        private void OnInputKeyUp(object sender, KeyEventArgs e)
        {
            // Text that parses is pushed to the scroll bar; text that does not, such as "abc",
            // leaves the scroll bar where it was.
            if (int.TryParse(InputTextBox.Text, out numValue))
            {
                ValueScrollBar.Value = (int)numValue;
            }
        }

        private void OnScrollBarValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            numValue = (int)this.ValueScrollBar.Value;

            // Keeps the sign the user typed: text "+3" gives a scroll value of 3 and is rewritten
            // as the Increase-case resource string followed by 3, while unsigned text is written
            // as the plain number.
            if (this.GetSignPrefix() == AttributeKind.Decrease)
                this.InputTextBox.Text = ResourceStrings.dod(251879026) + numValue;
            else if (this.GetSignPrefix() == AttributeKind.Increase)
                this.InputTextBox.Text = ResourceStrings.dod(251860157) + numValue;
            else
                this.InputTextBox.Text = numValue.ToString();

            // Moving the caret to the end lets typing continue after the rewritten text instead of
            // at its start.
            InputTextBox.CaretIndex = InputTextBox.Text.Length;
        }

        public int Value
        {
            get
            {

                // TryParse accepts a leading sign and yields 0 on failure, so empty or non-numeric
                // text reads as 0.
                int.TryParse(InputTextBox.Text, out numValue);
                return numValue;
            }
            set
            {
                numValue = value;
                // The text changes only through the resulting ValueChanged event, which fires only
                // when the clamped scroll value differs from the old one.
                ValueScrollBar.Value = value;
            }
        }

        public string Text
        {
            get
            {
                return InputTextBox.Text;
            }
            set
            {
                InputTextBox.Text = value;
            }
        }

        //= largest value
        public int Maximum
        {
            get
            {
                return (int)ValueScrollBar.Maximum;
            }
            set
            {
                ValueScrollBar.Maximum = (int)value;
            }
        }

        // = smallest value
        public int Minimum
        {
            get
            {
                return (int)ValueScrollBar.Minimum;
            }
            set
            {
                ValueScrollBar.Minimum = (int)value;
            }
        }

        /// <summary>
        /// Reads only the first character; empty text and text not starting with + or - give
        /// Absolute.
        /// </summary>
        public AttributeKind GetSignPrefix()
        {
            if (InputTextBox.Text.Length > 0)
            {
                if (InputTextBox.Text[0] == '+') return AttributeKind.Increase;
                else if (InputTextBox.Text[0] == '-') return AttributeKind.Decrease;
                else return AttributeKind.Absolute;

            }
            return AttributeKind.Absolute;
        }
    }
}
