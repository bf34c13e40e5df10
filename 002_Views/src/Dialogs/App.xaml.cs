using System.Windows;

namespace Dialogs
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public sealed partial class App : Application
    {
    }
}
