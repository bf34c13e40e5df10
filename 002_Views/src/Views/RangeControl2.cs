/*
 * Holds a numeric range made of a minimum, a maximum, a current value, and lower and upper values,
 * plus a text, each as a WPF dependency property so it can be bound and styled. The static
 * constructor registers all six properties with one shared options value and ties the default
 * style to this type. The properties read and write the property store through GetValue and
 * SetValue. The instance constructor then passes the instance and values from the table to four
 * helper setters.
 */
namespace Views
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Linq;
    using global::System.Text;
    using System.Windows;
    using System.Windows.Controls;
    public class RangeControl2 : Control
    {
        /// <summary>
        /// Set exactly once, in the static constructor, which runs before any instance is built.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty;

        public static readonly DependencyProperty MaximumProperty;

        public static readonly DependencyProperty ValueProperty;

        public static readonly DependencyProperty LowerValueProperty;

        public static readonly DependencyProperty UpperValueProperty;

        public static readonly DependencyProperty TextProperty;


        public double Minimum
        {
            get
            {
                // The cast holds because the property is registered with type double.
                return (double)this.GetValue(RangeControl2.MinimumProperty);
            }
            set
            {
                // Bindings and XAML call SetValue directly and skip this setter, so logic added
                // here would not run for them.
                base.SetValue(RangeControl2.MinimumProperty, value);
            }
        }


        public RangeControl2()
        {
            // The table entries 33, 9 and 2 used here are the same ones that supply the Maximum,
            // Value and Minimum defaults.
            FlagSetter.p(this, ArrayTable.GetInt(0) != 0);
            EnumSetter.p(this, ArrayTable.GetDouble(33));
            ByteSetter.p(this, ArrayTable.GetDouble(9));
            CountSetter.p(this, ArrayTable.GetDouble(2));
        }

        public double Maximum
        {
            get
            {
                return (double)this.GetValue(RangeControl2.MaximumProperty);
            }
            set
            {
                base.SetValue(RangeControl2.MaximumProperty, value);
            }
        }


        static RangeControl2()
        {
            FrameworkPropertyMetadataOptions options = (FrameworkPropertyMetadataOptions)ArrayTable.GetInt(65);
            // No coercion or change callbacks are given, so nothing here keeps Value between
            // Minimum and Maximum or keeps LowerValue at or below UpperValue.
            MinimumProperty = DependencyProperty.Register(StringTable.Get(791), typeof(double), typeof(RangeControl2), new FrameworkPropertyMetadata(ArrayTable.GetDouble(2), options));
            MaximumProperty = DependencyProperty.Register(StringTable.Get(772), typeof(double), typeof(RangeControl2), new FrameworkPropertyMetadata(ArrayTable.GetDouble(33), options));
            ValueProperty = DependencyProperty.Register(StringTable.Get(7384), typeof(double), typeof(RangeControl2), new FrameworkPropertyMetadata(ArrayTable.GetDouble(9), options));
            LowerValueProperty = DependencyProperty.Register(StringTable.Get(7379), typeof(double), typeof(RangeControl2), new FrameworkPropertyMetadata(ArrayTable.GetDouble(2), options));
            UpperValueProperty = DependencyProperty.Register(StringTable.Get(7362), typeof(double), typeof(RangeControl2), new FrameworkPropertyMetadata(ArrayTable.GetDouble(2), options));
            // Text starts as an empty string rather than null.
            TextProperty = DependencyProperty.Register(StringTable.Get(7417), typeof(string), typeof(RangeControl2), new FrameworkPropertyMetadata(string.Empty, options));
            // WPF then looks up the theme style keyed by RangeControl2 to find this control's
            // template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RangeControl2), new FrameworkPropertyMetadata(typeof(RangeControl2)));
        }

        public double Value
        {
            get
            {
                return (double)this.GetValue(RangeControl2.ValueProperty);
            }
            set
            {
                base.SetValue(RangeControl2.ValueProperty, value);
            }
        }


        public double UpperValue
        {
            get
            {
                return (double)this.GetValue(RangeControl2.UpperValueProperty);
            }
            set
            {
                base.SetValue(RangeControl2.UpperValueProperty, value);
            }
        }


        public string Text
        {
            get
            {
                // A caller can still set null, and this getter then returns null.
                return (string)this.GetValue(RangeControl2.TextProperty);
            }
            set
            {
                base.SetValue(RangeControl2.TextProperty, value);
            }
        }


        /// <summary>
        /// Minimum, LowerValue and UpperValue all take their default from table entry 2, so a new
        /// control starts with the lower and upper values equal.
        /// </summary>
        public double LowerValue
        {
            get
            {
                return (double)this.GetValue(RangeControl2.LowerValueProperty);
            }
            set
            {
                base.SetValue(RangeControl2.LowerValueProperty, value);
            }
        }


    }
}
