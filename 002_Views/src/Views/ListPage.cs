/*
 * A WPF user control exposed as an IView, with the view model stored in and read back from
 * DataContext.
 */
namespace Views {

    public partial class ListPage : System.Windows.Controls.UserControl, IView {

        public ListPage() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Empty accessors discard each handler passed in, so Closed never reaches a subscriber.
        /// </summary>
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
