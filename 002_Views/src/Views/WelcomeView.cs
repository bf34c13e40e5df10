using System.Windows.Controls;

namespace Views
{
    /// <summary>
    /// Interaction logic for WelcomeView.xaml
    /// </summary>
    public partial class WelcomeView : UserControl
    {
        public WelcomeView()
        {
            // InitializeComponent loads the paired XAML, which declares no child elements.
            InitializeComponent();
        }
    }
}
