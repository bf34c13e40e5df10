using System;
using System.Windows;

namespace Views;

/// <summary>
/// The services of the running host.
/// </summary>
internal static class Host
{
    internal static IServiceProvider p() => MainApplication2.Host.Services;
}

/// <summary>
/// Shows a message over the main window.
/// </summary>
internal static class Messages
{
    internal static void p(IServiceProvider services, string message, string caption)
    {
        MessageBox.Show(Application.Current.MainWindow, message, caption ?? string.Empty);
    }
}

/// <summary>
/// Loads the status panel's markup.
/// </summary>
internal static class ViewBootstrapper
{
    internal static void p(StatusPanel view) => view.InitializeComponent();
}

/// <summary>
/// Loads a menu view's markup.
/// </summary>
internal static class MenuBootstrapper
{
    internal static void p(MainMenuView view) => view.InitializeComponent();
}
