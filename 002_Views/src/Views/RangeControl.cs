/*
 * Defines a WPF control that exposes a text, a checked flag and a minimum/maximum pair as
 * dependency properties, so they can be bound, styled and animated. Each CLR property only reads
 * or writes its registered property through GetValue and SetValue. The static constructor
 * registers all four before any instance exists, with defaults of empty text, true, 0.0 and 50.0.
 */
using System.Windows;
using System.Windows.Controls;

namespace Views
{
	public class RangeControl : Control
	{
		public static readonly DependencyProperty TextProperty;

		public static readonly DependencyProperty IsCheckedProperty;

		public static readonly DependencyProperty MinimumValueProperty;

		public static readonly DependencyProperty MaximumValueProperty;

		public bool IsChecked
		{
			get
			{
				return (bool)GetValue(IsCheckedProperty);
			}
			set
			{
				SetValue(IsCheckedProperty, value);
			}
		}

		public double MaximumValue
		{
			get
			{
				return (double)GetValue(MaximumValueProperty);
			}
			set
			{
				SetValue(MaximumValueProperty, value);
			}
		}

		public double MinimumValue
		{
			get
			{
				return (double)GetValue(MinimumValueProperty);
			}
			set
			{
				SetValue(MinimumValueProperty, value);
			}
		}

		public string Text
		{
			get
			{
				return (string)GetValue(TextProperty);
			}
			set
			{
				SetValue(TextProperty, value);
			}
		}

		static RangeControl()
		{
			TextProperty = DependencyProperty.Register(nameof(Text), typeof(string), typeof(RangeControl), new PropertyMetadata(string.Empty));
			// Keying the default style by RangeControl makes WPF look up this type's own theme
			// style and template instead of the one for Control.
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(RangeControl), new FrameworkPropertyMetadata(typeof(RangeControl)));
			IsCheckedProperty = DependencyProperty.Register("AllowDouble", typeof(bool), typeof(RangeControl), new PropertyMetadata(true));
			MinimumValueProperty = DependencyProperty.Register("MinimumValue", typeof(double), typeof(RangeControl), new PropertyMetadata(0.0));
			// With AffectsRender, each change to MaximumValue invalidates rendering and also runs
			// the change callback.
			MaximumValueProperty = DependencyProperty.Register("MaximumValue", typeof(double), typeof(RangeControl), new FrameworkPropertyMetadata(50.0, FrameworkPropertyMetadataOptions.AffectsRender, OnMaximumValueChanged));
		}

		private static void OnMaximumValueChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs args)
		{
			RangeControl rangeControl = dependencyObject as RangeControl;
			// The as-cast yields null for any sender that is not a RangeControl, and that case is
			// skipped.
			if (rangeControl != null && args.Property == MaximumValueProperty)
			{
				rangeControl.MaximumValue = (double)args.NewValue;
			}
		}
	}
}
