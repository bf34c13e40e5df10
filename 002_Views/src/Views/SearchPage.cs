/*
 * A WPF page serving as an IView, storing its view model as DataContext for the bindings in its
 * markup.
 */
namespace Views {

    public partial class SearchPage : System.Windows.Controls.UserControl, IView {

        public SearchPage() {
            this.InitializeComponent();
        }

        event System.EventHandler IView.Closed {
            add { }
            remove { }
        }

        /// <summary>
        /// Reading returns whatever DataContext holds, including any value set directly rather than
        /// through IView.
        /// </summary>
        object IView.ViewModel {
            get => this.DataContext;
            set => this.DataContext = value;
        }
    }
}
