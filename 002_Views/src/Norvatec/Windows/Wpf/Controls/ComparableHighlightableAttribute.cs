namespace Norvatec.Windows.Wpf.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    public partial class ComparableHighlightableAttribute : Control
    {
        /// <summary>
        /// Identifies the TextProperty dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty TextProperty = System.Windows.DependencyProperty.Register("Text", typeof(string), typeof(ComparableHighlightableAttribute), new System.Windows.FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Identifies the ColorizeTextProperty dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ColorizeTextProperty = System.Windows.DependencyProperty.Register("ColorizeText", typeof(bool), typeof(ComparableHighlightableAttribute), new System.Windows.FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the MinimumValueProperty dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty MinimumValueProperty = System.Windows.DependencyProperty.Register("MinimumValue", typeof(double), typeof(ComparableHighlightableAttribute), new System.Windows.FrameworkPropertyMetadata(double.NaN));

        /// <summary>
        /// Identifies the MaximumValueProperty dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty MaximumValueProperty = System.Windows.DependencyProperty.Register("MaximumValue", typeof(double), typeof(ComparableHighlightableAttribute), new System.Windows.FrameworkPropertyMetadata(double.NaN, System.Windows.FrameworkPropertyMetadataOptions.AffectsRender, new System.Windows.PropertyChangedCallback(OnPropertyChanged)));

        /// <summary>
        /// Initializes the static members of the <see cref="ComparableHighlightableAttribute" /> class.
        /// </summary>
        static ComparableHighlightableAttribute()
        {
            // Pointing the default style key at this type makes WPF apply the theme style keyed by
            // ComparableHighlightableAttribute. Without it the inherited Control style applies,
            // which supplies no template, so the control draws nothing. MinimumValue and
            // MaximumValue both default to NaN. Only a change to MaximumValue raises the change
            // callback and forces a re-render; a change to MinimumValue alone does neither.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ComparableHighlightableAttribute), new System.Windows.FrameworkPropertyMetadata(typeof(ComparableHighlightableAttribute)));
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="ComparableHighlightableAttribute" /> is colorized.
        /// </summary>
        /// <value>
        /// <c>true</c> if colorized; otherwise, <c>false</c>.
        /// </value>
        public bool ColorizeText { get { return (bool)this.GetValue(ComparableHighlightableAttribute.ColorizeTextProperty); } set { this.SetValue(ComparableHighlightableAttribute.ColorizeTextProperty, value); } }

        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        /// <value>
        /// The maximum value.
        /// </value>
        public double MaximumValue { get { return (double)this.GetValue(ComparableHighlightableAttribute.MaximumValueProperty); } set { this.SetValue(ComparableHighlightableAttribute.MaximumValueProperty, value); } }

        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        /// <value>
        /// The minimum value.
        /// </value>
        public double MinimumValue { get { return (double)this.GetValue(ComparableHighlightableAttribute.MinimumValueProperty); } set { this.SetValue(ComparableHighlightableAttribute.MinimumValueProperty, value); } }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public string Text { get { return (string)this.GetValue(ComparableHighlightableAttribute.TextProperty); } set { this.SetValue(ComparableHighlightableAttribute.TextProperty, value); } }

        /// <summary>
        /// Redraws the control when its maximum changes.
        /// </summary>
        private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((ComparableHighlightableAttribute)d).InvalidateVisual();
    }
}
