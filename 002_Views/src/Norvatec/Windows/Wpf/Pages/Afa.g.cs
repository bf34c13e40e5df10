namespace Norvatec.Windows.Wpf.Pages {
    /// <summary>
    /// ProductListingSetup
    /// </summary>
    internal partial class ProductListingSetup : System.Windows.Controls.UserControl, IView {
        
        public ProductListingSetup() {
            InitializeComponent();
        }
        
        public event System.EventHandler Closed;
        
        object IView.ViewModel
         { get => DataContext; set => DataContext = value; }
    }
}
