namespace Norvatec.Windows.Wpf.Pages {
    /// <summary>
    /// ReceivePage
    /// </summary>
    internal partial class ReceivePage : System.Windows.Controls.UserControl, IView {
        
        public ReceivePage() {
            InitializeComponent();
        }
        
        public event System.EventHandler Closed;

        object IView.ViewModel
         { get => DataContext; set => DataContext = value; }
    }
}
