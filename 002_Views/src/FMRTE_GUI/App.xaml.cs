namespace FMRTE_GUI
{
    using System.Windows;

    using GarsaNia.Managers;
    using FMRTE_Framework.Settings;

    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    internal partial class App : Application
    {
        /// <summary>
        /// Hooked to the Startup event in App.xaml: opens the main window.
        /// </summary>
        private void Application_Startup(object sender, StartupEventArgs e)
        {
            new mainFrm().Show();
        }
    }
}
