/*
 * Builds its layout in InitializeComponent and exposes DataContext as the view model; Closed
 * accepts handlers but stores none, so none are ever called.
 */
namespace FMRTE.Windows.Wpf.Pages.Backup
{
    public partial class BackupRestore : System.Windows.Controls.UserControl, IView
    {
        public BackupRestore()
        {
            this.InitializeComponent();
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
