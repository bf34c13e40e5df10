// The proxy a view's constructor calls: it loads the view's markup.
internal static class bzl
{
    internal static void e(a.Ahm view) => view.InitializeComponent();
}
