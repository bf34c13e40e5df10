/*
 * Code-behind for a WPF window whose constructor loads the XAML layout, then passes the window and
 * an object built from two table values and two commands to ContextWriter.p.
 */
using System.Windows;
using System.Windows.Controls;

namespace Views
{
    /// <summary>
    /// Interaction logic for MainWindow3.xaml
    /// </summary>
    public partial class MainWindow3 : Window
    {
        public MainWindow3()
        {
            InitializeComponent();

            // InitializeComponent runs first so the XAML elements exist before the window is
            // passed on; each delegate sends a different StringTable entry to ErrorLogger2.p.
            ContextWriter.p(this, ek.p(ei.p(ArrayTable.GetDouble(0), ArrayTable.GetDouble(1)), CommandFactory.p(delegate
                {
                    ErrorLogger2.p(StringTable.Get(11747));
                }, true), CommandFactory.p(delegate
                {
                    ErrorLogger2.p(StringTable.Get(9470));
                }, true)));
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
