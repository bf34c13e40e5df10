/*
 * Shows a single community combo box as its whole content, listing every community item; the view
 * model lives in DataContext and handlers added to Closed are dropped.
 */
namespace FMRTE.Windows.Wpf.Pages.Backup
{
    public partial class Backup2ndToolbarControl : System.Windows.Controls.UserControl, IView
    {
        internal CommunityComboBox cbCommunities;

        public Backup2ndToolbarControl()
        {
            // Has to run first, because cbCommunities is null until it is created here and the
            // next two lines would throw.
            this.InitializeComponent();
            this.cbCommunities.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.cbCommunities_MouseUp);
            this.cbCommunities.ItemsSource = CommunityItems.GetAll(null, null);
        }

        public void InitializeComponent()
        {
            this.cbCommunities = new CommunityComboBox();
            this.Content = this.cbCommunities;
        }

        event System.EventHandler IView.Closed
        {
            add { }
            remove { }
        }

        object IView.ViewModel
        {
            get => this.DataContext;
            set => this.DataContext = value;
        }
    }
}
