using System.Windows.Controls;

namespace Norvatec.Windows.Views
{
    /// <summary>
    /// Interaction logic for LoadingView.xaml 
    /// </summary>
    public partial class LoadingView : UserControl
    {
        /// <summary>
        /// Only loads the XAML; message and indeterminate progress bar are named there.
        /// </summary>
        public LoadingView() =>
            this.InitializeComponent();
    }
}
