/*
 * WPF user control code-behind; constructing it loads the markup defined in XAML.
 */
using System.Windows.Controls;

namespace Views
{
    public partial class HomeView3 : UserControl
    {
        public HomeView3()
        {
            this.InitializeComponent();
        }
    }
}
