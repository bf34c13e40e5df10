using System.Windows;

// The view shells' proxy that hands a view its view model: its DataContext.
internal static class dv
{
    internal static void g(FrameworkElement view, object value) => view.DataContext = value;
}
