using System.Windows;

// The view shells' proxy that hands a view its view model: its DataContext.
internal static class dv
{
    internal static void g(FrameworkElement view, object value) => view.DataContext = value;

    // What a view's generated code calls to load its markup.
    internal static void e(object component, System.Uri locator) => Application.LoadComponent(component, locator);
}
