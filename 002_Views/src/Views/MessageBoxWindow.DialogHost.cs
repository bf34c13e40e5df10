using System.Windows;
using MaterialDesignThemes.Wpf;

namespace Views;

public partial class MessageBoxWindow
{
    /// <summary>
    /// The message shows in the window's dialog host once the host is loaded.
    /// </summary>
    private void OnDialogHostLoaded(object sender, RoutedEventArgs e)
    {
        DialogHost.Show(new Norvatec.Windows.Views.MessageBoxView { DataContext = viewModel });
    }

    private void OnDialogOpened(object sender, DialogOpenedEventArgs e)
    {
        Activate();
    }

    /// <summary>
    /// Closing the dialog closes the window; the first button closes it with true.
    /// </summary>
    private void OnDialogClosing(object sender, DialogClosingEventArgs e)
    {
        DialogResult = Equals(e.Parameter, true);
    }
}
