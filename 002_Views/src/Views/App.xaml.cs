using System.Windows;

namespace Views;

/// <summary>
/// Interaction logic for App.xaml
/// </summary>
public partial class MainApplication : Application
{
    /// <summary>
    /// Empty constructor; App.xaml declares no resources or startup window here.
    /// </summary>
    public MainApplication()
    {
    }
}
