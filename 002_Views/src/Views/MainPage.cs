/*
 * A WPF page implementing IView; its view model is held as DataContext, which the markup-declared
 * bindings resolve against.
 */
namespace Views {

    public partial class MainPage : System.Windows.Controls.UserControl, IView {

        public MainPage() {
            this.InitializeComponent();
        }

        /// <summary>
        /// Handlers passed to add or remove are ignored, so no subscriber ever hears of a close.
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
