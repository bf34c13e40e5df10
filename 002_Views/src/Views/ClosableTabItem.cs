/*
 * Adds a close button and an optional icon to a WPF tab item, both taken from the control
 * template. Applying the template hooks the PART_Close button so a click raises the bubbling
 * CloseTab event from the tab, and resolves the IconStyle key to a Geometry drawn by the Icon
 * path. ClearCloseIcon detaches that handler, drops the button style and empties the icon.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Views;

internal class ClosableTabItem : TabItem
{

    public static readonly DependencyProperty ShowCloseButtonProperty = DependencyProperty.Register(nameof(ShowCloseButton), typeof(bool), typeof(ClosableTabItem), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

    public static readonly DependencyProperty IconStyleProperty = DependencyProperty.Register(nameof(IconStyle), typeof(string), typeof(ClosableTabItem), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));

    /// <summary>
    /// Bubbling lets a containing element handle CloseTab for all of its tabs with one handler.
    /// </summary>
    internal static readonly RoutedEvent CloseTabEvent = EventManager.RegisterRoutedEvent(nameof(CloseTab), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ClosableTabItem));

    internal event RoutedEventHandler CloseTab {
        add {
            AddHandler(CloseTabEvent, value);
        }

        remove {
            RemoveHandler(CloseTabEvent, value);
        }
    }

    private void OnCloseButtonClick(object sender, RoutedEventArgs e)
    {
        // The tab is the source, so handlers know which tab asked to close even though the click
        // came from the inner button.
        RaiseEvent(new RoutedEventArgs(CloseTabEvent, this));
    }

    public bool ShowCloseButton { get { return (bool)GetValue(ShowCloseButtonProperty); } set { SetValue(ShowCloseButtonProperty, value); } }

    /// <summary>
    /// Resource key of the geometry shown in the tab's icon &lt;Path&gt; (defined in the template)
    /// </summary>
    public string IconStyle { get { return (string)GetValue(IconStyleProperty); } set { SetValue(IconStyleProperty, value); } }

    public override void OnApplyTemplate()
    {
        base.OnApplyTemplate();

        Button button = this.GetTemplateChild("PART_Close") as Button;
        bool isCloseButton = button != null;
        if (isCloseButton) {
            button.Click += OnCloseButtonClick;
        }

        // An empty key leaves the Path with whatever data and visibility the template gives it.
        if (string.IsNullOrEmpty(IconStyle)) {
            return;
        }

        Path path = this.GetTemplateChild("Icon") as Path;
        if (path == null) {
            return;
        }

        // FindResource throws when the key is not found; the null check only covers a resource
        // that is not a Geometry.
        Geometry ag = FindResource(IconStyle) as Geometry;
        if (ag != null) {
            path.Data = ag;
            path.Visibility = Visibility.Visible;
        }
    }

    public void ClearCloseIcon()
    {
        Button button = this.GetTemplateChild("PART_Close") as Button;
        bool isCloseButton = button != null;

        if (isCloseButton) {
            button.Click -= OnCloseButtonClick;
            button.Style = null;
        }

        Path path = this.GetTemplateChild("Icon") as Path;
        if (path == null) {
            return;
        }

        path.Data = null;
    }

}
