/*
 * Keeps an integer in step between a text box and a scroll bar, where the text may start with a
 * comparison symbol. Status reads that symbol from the first character of the text. The Value
 * getter strips the symbol before parsing. Scroll-bar changes rewrite the text with the matching
 * symbol kept. Up and Down keys step the scroll bar by one from the parsed Value. Key-up parses
 * the text and moves the scroll bar only when the parse succeeds.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Views
{
    /// <summary>
    /// Логика взаимодействия для NumericUpDown.xaml
    /// </summary>
    internal partial class NumericUpDown : UserControl
    {
        /// <summary>
        /// Cache overwritten by every parse or scroll change; the Value getter re-parses the text
        /// rather than trusting it.
        /// </summary>
        private int currentValue = 0;

        public NumericUpDown()
        {
            InitializeComponent();
        }

        public int Value
        {
            get
            {
                // TryParse stores 0 in currentValue when parsing fails, so empty text reads as 0.
                // A leading comparison symbol is skipped before parsing.
                string text = Status == SpinnerState.EqualTo ? textBox.Text : textBox.Text.Substring(1);
                int.TryParse(text, out currentValue);
                return currentValue;
            }
            set
            {
                textBox.Text = value.ToString();
                currentValue = value;
                // The scroll bar coerces Value into Minimum..Maximum, so with Maximum 10, setting
                // 15 leaves the text "15" and currentValue 15 but the scroll bar at 10.
                scrollBar.Value = value;
            }
        }

        public string Text
        {
            get
            {
                return textBox.Text;
            }
            set
            {
                textBox.Text = value;
            }
        }

        public int Maximum
        {
            get
            {
                // The scroll bar range is a double, so the cast truncates a fractional bound
                // toward zero.
                return (int)scrollBar.Maximum;
            }
            set
            {
                scrollBar.Maximum = value;
            }
        }

        public int Minimum
        {
            get
            {
                return (int)scrollBar.Minimum;
            }
            set
            {
                scrollBar.Minimum = value;
            }
        }

        private void OnScrollBarValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            string prefix = string.Empty;
            // The cast truncates toward zero, so 3.7 gives 3.
            currentValue = (int)scrollBar.Value;

            // The prefix follows the current Status, so a leading comparison symbol survives
            // scrolling.
            if (Status == SpinnerState.LessThan)
            {
                prefix = StringTable.Get(1331);
            }
            else if (Status == SpinnerState.GreaterThan)
            {
                prefix = StringTable.Get(1333);
            }

            textBox.Text = string.Format(StringTable.Get(1343), prefix, currentValue);
            // Caret goes to the end so typing continues after the rewritten number.
            textBox.CaretIndex = textBox.Text.Length;
        }

        private void OnTextBoxPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        private void OnTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            // A failed parse sets currentValue to 0 but returns before touching the scroll bar.
            if (!int.TryParse(textBox.Text, out currentValue))
            {
                return;
            }
            scrollBar.Value = currentValue;
        }

        private void OnTextBoxPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Up)
            {
                // Steps from the prefix-stripped Value, so ">5" plus Up asks for 6; the scroll bar
                // clamps the result to its range.
                scrollBar.Value = Value + 1;
                return;
            }
            if (e.Key != System.Windows.Input.Key.Down)
            {
                return;
            }
            scrollBar.Value = Value - 1;
        }

        public SpinnerState Status
        {
            get
            {
                // Empty text counts as EqualTo; the char is promoted to int for the comparison.
                if (textBox.Text.Length > 0)
                {
                    if (textBox.Text[0] == ArrayTable.GetInt(63))
                    {
                        return SpinnerState.GreaterThan;
                    }
                    if (textBox.Text[0] == ArrayTable.GetInt(64))
                    {
                        return SpinnerState.LessThan;
                    }
                }
                return SpinnerState.EqualTo;
            }
        }

        public System.Windows.Visibility SpinnerVisibility
        {
            get
            {
                return scrollBar.Visibility;
            }
            set
            {
                // Hides or shows only the scroll bar; the text box stays visible.
                scrollBar.Visibility = value;
            }
        }
    }
}
