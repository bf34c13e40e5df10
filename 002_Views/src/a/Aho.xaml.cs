using System;
using System.Windows.Controls;

namespace a
{
    /// <summary>
    /// Interaction logic for Aho.xaml
    /// </summary>
    public partial class Aho : UserControl, IView
    {
        public Aho()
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
