using System.Windows;

// The view shells' proxy that reads a view's view model: its DataContext.
internal static class bth
{
    internal static object g(FrameworkElement view) => view.DataContext;
}
