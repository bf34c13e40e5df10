using System.Windows.Controls;
namespace Views
{
    /// <summary>
    /// Interaction logic for FormPage2.xaml
    /// </summary>
    public partial class FormPage2 : UserControl
    {
        /// <summary>
        /// Only loads the XAML layout; the page has no logic of its own.
        /// </summary>
        public FormPage2()
        {
            InitializeComponent();
        }
    }
}
