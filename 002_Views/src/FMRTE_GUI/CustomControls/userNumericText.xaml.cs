/*
 * A numeric entry control that keeps a text box and a scroll bar in step, where a leading '+' or
 * '-' in the text marks the number as an increment or a decrement. The scroll bar holds the
 * unsigned amount. Scrolling rewrites the text with the sign read from the current text, and key
 * releases parse typed text back into the scroll bar. Up and Down keys step the amount through
 * Value, whose setter moves the scroll bar and so re-enters the scroll handler.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FMRTE_GUI.CustomControls
{
    /// <summary>
    /// Interaction logic for userNumericText.xaml
    /// </summary>
    internal partial class userNumericText : UserControl
    {
        private int value = 0;

        public userNumericText()
        {
            InitializeComponent();
        }

        private void ScrollBar_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // The sign prefix below comes from the text as it stands before this rewrite, so the
            // mode survives scrolling.
            value = (int)numScroll.Value;
            if (this.IncrementType == FMRTE_GUI.CustomControls.IncrementType.Decrement)
            {
                textBox.Text = "-" + value;
            }
            else
            {
                if (this.IncrementType == FMRTE_GUI.CustomControls.IncrementType.Increment)
                {
                    textBox.Text = "+" + value;
                }
                else
                {
                    textBox.Text = "" + value;
                }
            }
            // Puts the caret after the last character so typing continues at the end.
            textBox.CaretIndex = textBox.Text.Length;
        }

        private void textBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
        }

        private void textBox_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // int.TryParse accepts a leading sign, so "-7" yields -7, and negating it in decrement
            // mode gives the 7 the scroll bar stores. Text that does not parse leaves the scroll
            // bar as it was.
            if (int.TryParse(textBox.Text, out value))
            {
                if (this.IncrementType == FMRTE_GUI.CustomControls.IncrementType.Decrement)
                {
                    value = -value;
                }
                numScroll.Value = value;
            }
        }

        private void textBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Value returns the signed number, so decrement mode negates it back to the amount.
            // For example, text "-3" gives current 3, Up sets 4, and the scroll handler then
            // writes "-4".
            int current = this.IncrementType == FMRTE_GUI.CustomControls.IncrementType.Decrement ? -Value : Value;
            if (e.Key == Key.Up)
            {
                Value = current + 1;
            }
            else
            {
                if (e.Key == Key.Down)
                {
                    Value = current - 1;
                }
            }
        }

        public int Value
        {
            get
            {
                // Reparses on every read and overwrites the field, so text that does not parse,
                // such as an empty box or a lone "+", reads as 0.
                int.TryParse(textBox.Text, out value);
                return value;
            }

            set
            {
                this.value = value;
                numScroll.Value = value;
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
                return (int)numScroll.Maximum;
            }

            set
            {
                numScroll.Maximum = value;
            }
        }

        public int Minimum
        {
            get
            {
                return (int)numScroll.Minimum;
            }

            set
            {
                numScroll.Minimum = value;
            }
        }

        public IncrementType IncrementType
        {
            get
            {
                // Only the first character decides the mode. Empty text or any other first
                // character means SetValue.
                if (textBox.Text.Length > 0)
                {
                    if (textBox.Text[0] == '+')
                    {
                        return FMRTE_GUI.CustomControls.IncrementType.Increment;
                    }
                    else
                    {
                        if (textBox.Text[0] == '-')
                        {
                            return FMRTE_GUI.CustomControls.IncrementType.Decrement;
                        }
                    }
                }

                return FMRTE_GUI.CustomControls.IncrementType.SetValue;
            }
        }
    }
}
