/*
 * A WPF page usable as an IView; assigning its view model replaces DataContext, rebinding the
 * page's markup.
 */
namespace Views {

    public partial class InfoPage : System.Windows.Controls.UserControl, IView {

        public InfoPage() {
            this.InitializeComponent();
        }

        event System.EventHandler IView.Closed {
            add { }
            remove { }
        }

        object IView.ViewModel {
            get => this.DataContext;
            set => this.DataContext = value;
        }
    }
}
