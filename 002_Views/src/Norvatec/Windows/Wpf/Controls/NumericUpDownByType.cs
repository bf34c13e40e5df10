/*
 * Defines a lookless numeric input control that carries a value with its bounds, a step, a display
 * format and a SetValueType choice, all as dependency properties that bind two-way by default. The
 * class holds no stepping or clamping logic of its own; the style found through its default style
 * key draws the control and works on these properties. The static Types sequence offers the
 * SetValueType choices for a template or list to bind to.
 */
namespace Norvatec.Windows.Wpf.Controls
{
    using Fmrte.Mvvm.ViewModels.MassEdit.Enums;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    public class NumericUpDownByType : Control
    {
        /// <summary>
        /// The registered defaults span the whole double range, but the constructor overwrites
        /// Minimum, Maximum and Increment with local values, so these defaults only show through
        /// after ClearValue.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(NumericUpDownByType), new FrameworkPropertyMetadata(double.MinValue, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(NumericUpDownByType), new FrameworkPropertyMetadata(double.MaxValue, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register("Increment", typeof(double), typeof(NumericUpDownByType), new FrameworkPropertyMetadata(1d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(NumericUpDownByType), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty ValueTypeProperty = DependencyProperty.Register("ValueType", typeof(SetValueType), typeof(NumericUpDownByType), new FrameworkPropertyMetadata(SetValueType.Absolute, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty FormatStringProperty = DependencyProperty.Register("FormatString", typeof(string), typeof(NumericUpDownByType), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Lists every SetValueType member ordered by its underlying value; being a LINQ query, it
        /// is evaluated again on each enumeration.
        /// </summary>
        public static IEnumerable<SetValueType> Types = Enum.GetValues(typeof(SetValueType)).Cast<SetValueType>().OrderBy(c => c);

        public NumericUpDownByType()
        {
            // Local values outrank style setters in WPF, so a style cannot change these 0 to 100
            // bounds or the step of 1; only a local assignment on the element, such as a XAML
            // attribute or a binding, can.
            this.SetValue(MinimumProperty, 0d);
            this.SetValue(MaximumProperty, 100d);
            this.SetValue(IncrementProperty, 1d);
            this.Focusable = true;
        }

        static NumericUpDownByType()
        {
            // Points the default style lookup at this type, so the theme style keyed by
            // NumericUpDownByType supplies its template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(NumericUpDownByType), new FrameworkPropertyMetadata(typeof(NumericUpDownByType)));
        }

        public double Minimum
        {
            get => (double)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public double Maximum
        {
            get => (double)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        public double Increment
        {
            get => (double)GetValue(IncrementProperty);
            set => SetValue(IncrementProperty, value);
        }

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public SetValueType ValueType
        {
            get => (SetValueType)GetValue(ValueTypeProperty);
            set => SetValue(ValueTypeProperty, value);
        }

        public string FormatString { get => (string)GetValue(FormatStringProperty); set => SetValue(FormatStringProperty, value); }
    }
}
