using System.Windows;

// The view shells' proxy that reads a view's view model: its DataContext.
internal static class btf
{
    internal static object e(FrameworkElement view) => view.DataContext;
}
