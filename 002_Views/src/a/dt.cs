using System.Windows;

// The view shells' proxy that hands a view its view model: its DataContext.
internal static class dt
{
    internal static void e(FrameworkElement view, object value) => view.DataContext = value;
}
