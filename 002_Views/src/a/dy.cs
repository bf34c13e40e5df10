using System.Windows;

// The view shells' proxy that hands a view its view model: its DataContext.
internal static class dy
{
    internal static void j(FrameworkElement view, object value) => view.DataContext = value;
}
