using System.Windows.Controls;

namespace Norvatec.Windows.Views
{
    /// <summary>
    /// Interaction logic for MessageBoxView.xaml
    /// </summary>
    public partial class MessageBoxView : UserControl
    {
        /// <summary>
        /// Only loads the XAML; the view defines an empty grid.
        /// </summary>
        public MessageBoxView() =>
            this.InitializeComponent();
    }
}
