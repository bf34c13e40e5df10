/*
 * Defines a lookless control for a numeric range with a lower and a higher value that share
 * bounds, a step and a display format, all as dependency properties that bind two-way by default.
 * The class stores the values as given and does not relate LowerValue, HigherValue and the bounds
 * to one another; the style found through its default style key draws the control and drives the
 * properties.
 */
namespace Norvatec.Windows.Wpf.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    public class RangeNumericUpDown : Control
    {
        /// <summary>
        /// The default metadata spans the whole double range, yet each instance starts with 0 to
        /// 100 and a step of 1, because the constructor sets those as local values.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(RangeNumericUpDown), new FrameworkPropertyMetadata(double.MinValue, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(RangeNumericUpDown), new FrameworkPropertyMetadata(double.MaxValue, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register("Increment", typeof(double), typeof(RangeNumericUpDown), new FrameworkPropertyMetadata(1d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// Both ends of the range start at 0, giving a range of 0 to 0 until something sets them.
        /// </summary>
        public static readonly DependencyProperty LowerValueProperty = DependencyProperty.Register("LowerValue", typeof(double), typeof(RangeNumericUpDown), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty HigherValueProperty = DependencyProperty.Register("HigherValue", typeof(double), typeof(RangeNumericUpDown), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty FormatStringProperty = DependencyProperty.Register("FormatString", typeof(string), typeof(RangeNumericUpDown), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public RangeNumericUpDown()
        {
            // As local values these outrank any style setter, so a style cannot move them, though
            // an attribute or binding on the element can.
            this.SetValue(MinimumProperty, 0d);
            this.SetValue(MaximumProperty, 100d);
            this.SetValue(IncrementProperty, 1d);
            this.Focusable = true;
        }

        static RangeNumericUpDown()
        {
            // Makes the theme style keyed by RangeNumericUpDown the default, and that style
            // provides the control's template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RangeNumericUpDown), new FrameworkPropertyMetadata(typeof(RangeNumericUpDown)));
        }

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public double Increment
        {
            get { return (double)GetValue(IncrementProperty); }
            set { SetValue(IncrementProperty, value); }
        }

        public double LowerValue
        {
            get { return (double)GetValue(LowerValueProperty); }
            set { SetValue(LowerValueProperty, value); }
        }

        public double HigherValue
        {
            get { return (double)GetValue(HigherValueProperty); }
            set { SetValue(HigherValueProperty, value); }
        }

        public string FormatString { get => (string)GetValue(FormatStringProperty); set => SetValue(FormatStringProperty, value); }
    }
}
