using System.Windows;

// The view shells' proxy that reads a view's view model: its DataContext.
internal static class btk
{
    internal static object j(FrameworkElement view) => view.DataContext;
}
