/*
 * A WPF progress bar driven through a Difference dependency property. Each change to Difference is
 * copied into the inherited Value and turns ShowTooltip on when the new amount is below zero. The
 * theme style is looked up under this control's own type.
 */
namespace Views
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    internal class RangeProgressBar : System.Windows.Controls.ProgressBar
    {
        public static readonly System.Windows.DependencyProperty DifferenceProperty;
        public static readonly System.Windows.DependencyProperty ShowTooltipProperty;

        public double Difference
        {
            get { return (double)GetValue(DifferenceProperty); }
            set { SetValue(DifferenceProperty, value); }
        }
        public bool ShowTooltip
        {
            get { return (bool)GetValue(ShowTooltipProperty); }
            set { SetValue(ShowTooltipProperty, value); }
        }


        static RangeProgressBar()
        {
            // The default of 0 does not raise the change callback, so ShowTooltip starts false
            // until Difference is set. AffectsRender redraws the bar on each change.
            DifferenceProperty = System.Windows.DependencyProperty.Register("Difference", typeof(System.Double), typeof(RangeProgressBar), new System.Windows.FrameworkPropertyMetadata((double)0, System.Windows.FrameworkPropertyMetadataOptions.AffectsRender, OnDifferenceChanged));
            System.Windows.FrameworkPropertyMetadata styleKeyMetadata;
            styleKeyMetadata = new System.Windows.FrameworkPropertyMetadata(typeof(RangeProgressBar));
            // Makes the default style lookup use RangeProgressBar as its key instead of
            // ProgressBar.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RangeProgressBar), styleKeyMetadata);
            ShowTooltipProperty = System.Windows.DependencyProperty.Register(nameof(ShowTooltip), typeof(bool), typeof(RangeProgressBar), new System.Windows.FrameworkPropertyMetadata(false));
        }

        private static void OnDifferenceChanged(System.Windows.DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            RangeProgressBar bar;
            System.Boolean isBar;
            System.Double difference;
            if ((object)(bar = sender as RangeProgressBar) != null)
            {
                if ((isBar = (object)(bar) != null))
                {
                    if (isBar)
                    {
                        if (args.Property == DifferenceProperty)
                        {
                            difference = (double)args.NewValue;
                            // RangeBase coerces Value into the Minimum to Maximum range. With
                            // Minimum 0, a Difference of -5 shows an empty bar, while ShowTooltip
                            // below becomes true.
                            bar.Value = difference;
                            bar.ShowTooltip = difference < 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Defers entirely to ProgressBar, so setting Value directly leaves ShowTooltip unchanged.
        /// </summary>
        protected override void OnValueChanged(double oldValue, double newValue)
        {
            base.OnValueChanged(oldValue, newValue);
        }
    }
}
