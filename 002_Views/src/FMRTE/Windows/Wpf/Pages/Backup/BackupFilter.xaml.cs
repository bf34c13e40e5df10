/*
 * Hosts a community combo box whose mouse-up applies a filter built from the current selection,
 * skipping the step when nothing is selected; the view model lives in DataContext and handlers
 * added to Closed are dropped.
 */
namespace FMRTE.Windows.Wpf.Pages.Backup
{
    public partial class BackupFilter : System.Windows.Controls.UserControl, IView
    {
        public BackupFilter()
        {
            this.InitializeComponent();
            this.cbCommunities.MouseUp += new System.Windows.Input.MouseButtonEventHandler(this.cbCommunities_MouseUp);
            this.cbCommunities.ItemsSource = CommunityItems.GetAll(null, null);
        }

        private void cbCommunities_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Collections.IList selectedItems = this.cbCommunities.SelectedItems;
            int num;
            if (selectedItems != null)
            {
                // num is 1 (stop) for an empty selection and 0 otherwise: zero selected items give
                // 1 and the method returns, while two selected items give 0 and the filter is set
                // on the sending box.
                num = (this.cbCommunities.SelectedItems.Count != 0 ? 0 : 1);
            }
            else
            {
                num = 1;
            }
            if (num != 0)
            {
                return;
            }
            ((CommunityComboBox)sender).SetFilter(this.cbCommunities.SelectedItems.ContainsAll(BackupRestoreView.Communities, false));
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
