/*
 * A WPF page exposed as an IView, whose view model is just its DataContext, the source its markup
 * bindings read.
 */
namespace Views {

    public partial class EditPage : System.Windows.Controls.UserControl, IView {

        public EditPage() {
            // Loads the page's markup; controls it declares are only available after this call.
            this.InitializeComponent();
        }

        /// <summary>
        /// Both accessors ignore the handler, so subscribing does nothing and the event never
        /// fires.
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
