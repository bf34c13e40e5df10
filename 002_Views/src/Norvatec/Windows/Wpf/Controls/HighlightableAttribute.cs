namespace Norvatec.Windows.Wpf.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// This control holds only a Text value, which defaults to an empty string, never null. All of
    /// its visuals come from the theme style selected by the static constructor.
    /// </summary>
    public class HighlightableAttribute : Control
    {
        /// <summary>
        /// Identifies the TextProperty dependency property.
        /// </summary>
        public static readonly System.Windows.DependencyProperty TextProperty = System.Windows.DependencyProperty.Register("Text", typeof(string), typeof(HighlightableAttribute), new System.Windows.FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// Initializes the static members of the <see cref="HighlightableAttribute" /> class.
        /// </summary>
        static HighlightableAttribute()
        {
            // This override is required so that WPF finds the style keyed by this type. Without it
            // no template is applied and nothing is drawn.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(HighlightableAttribute), new System.Windows.FrameworkPropertyMetadata(typeof(HighlightableAttribute)));
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public string Text { get { return (string)this.GetValue(HighlightableAttribute.TextProperty); } set { this.SetValue(HighlightableAttribute.TextProperty, value); } }
    }
}
