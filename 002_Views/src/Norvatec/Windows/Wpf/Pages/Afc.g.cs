namespace Norvatec.Windows.Wpf.Pages {
    /// <summary>
    /// ProductListingProtecting
    /// </summary>
    public partial class ProductListingProtecting : System.Windows.Controls.UserControl, IView {
        
        public ProductListingProtecting() {
            InitializeComponent();
        }
        
        public event System.EventHandler Closed;
        
        object IView.ViewModel
         { get => DataContext; set => DataContext = value; }
    }
}
