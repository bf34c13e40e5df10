using System;
using System.Windows.Controls;

namespace a
{
    /// <summary>
    /// Interaction logic for Ahn.xaml
    /// </summary>
    public partial class Ahn : UserControl, IView
    {
        public Ahn()
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            // Handlers added here are discarded, so subscribers to Closed never hear from this panel.
            add { }
            remove { }
        }

        object IView.ViewModel
        {
            // Routed through DataContext, so child bindings inherit whatever object the host
            // assigns.
            get => DataContext;
            set => DataContext = value;
        }
    }
}
