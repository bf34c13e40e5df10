using System.Windows.Controls;
namespace Views
{
    /// <summary>
    /// Interaction logic for DetailPage8.xaml
    /// </summary>
    public partial class DetailPage8 : UserControl
    {
        /// <summary>
        /// Only loads the XAML layout; the page has no logic of its own.
        /// </summary>
        public DetailPage8()
        {
            InitializeComponent();
        }
    }
}
