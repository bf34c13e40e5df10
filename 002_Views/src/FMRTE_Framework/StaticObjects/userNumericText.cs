namespace WelnoRia.CustomControls
{
    public partial class userNumericText : System.Windows.Controls.UserControl
    {
        private int value = 0;


        public userNumericText()
        {
            InitializeComponent();
        }

        private void ScrollBar_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            // The cast truncates any fractional scroll position, e.g. 4.7 becomes 4.
            value = (int)numScroll.Value;
            // The sign comes from the text's current first character, so a typed "+" or "-"
            // survives scrolling.
            if (IncrementType == IncrementType.Decrement)
                textBox.Text = "-" + value;
            else if (IncrementType == IncrementType.Increment)
                textBox.Text = "+" + value;
            else
                textBox.Text = value + "";
            // Keeps the caret at the end so further typing appends after the rewritten number.
            textBox.CaretIndex = textBox.Text.Length;



        }


        private void textBox_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {

        }

        private void textBox_PreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // TryParse accepts "+5" as 5 and "-5" as -5; the scroll bar holds the amount without
            // the sign. On failure it sets the field to 0 but leaves the scroll bar unchanged.
            if (int.TryParse(textBox.Text, out value))
            {
                if (IncrementType == IncrementType.Decrement)
                    value = -value;
                // ScrollBar coerces into Minimum..Maximum, and ValueChanged rewrites the text from
                // the result.
                numScroll.Value = value;
            }
        }
        private void textBox_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Utilisation des flèches haut-bas pour changer la valeur
            int current = IncrementType == IncrementType.Decrement ? -Value : Value;
            if (e.Key == System.Windows.Input.Key.Up)
            {
                // The step starts from the number parsed out of the text, not from the field.
                Value = current + 1;
            }
            else if (e.Key == System.Windows.Input.Key.Down)
            {
                Value = current - 1;
            }
        }



        #region PROPERTIES
        public int Value
        {
            get
            {
                // Unparsable or empty text returns 0 and also overwrites the field.
                int.TryParse(textBox.Text, out value);
                return value;
            }
            set
            {
                this.value = value;
                // The text is rewritten only when the scroll bar value actually changes and raises
                // ValueChanged.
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
                // Only the first character decides. Empty text counts as SetValue.
                if (textBox.Text.Length > 0)
                {
                    if (textBox.Text[0] == '+')
                        return IncrementType.Increment;
                    if (textBox.Text[0] == '-')
                        return IncrementType.Decrement;
                }
                return IncrementType.SetValue;
            }
        }


        #endregion



    }
}
