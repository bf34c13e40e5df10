namespace Norvatec.Windows.Wpf.Pages
{   
    /// <summary>
    /// ProtectionPage
    /// </summary>
    internal partial class ProtectionPage : System.Windows.Controls.UserControl, IView {
        
        public ProtectionPage() {
            InitializeComponent();
        }
        
        public event System.EventHandler Closed;
        
        object IView.ViewModel
         { get => DataContext; set => DataContext = value; }
    }
}
