using System;
using System.Windows.Controls;

namespace a
{
    /// <summary>
    /// Interaction logic for Aho.xaml
    /// </summary>
    public partial class Aho : UserControl, Abb
    {
        public Aho()
        {
            InitializeComponent();
        }

        event EventHandler Abb.Aa
        {
            // Handlers added here are discarded, so subscribers to Aa never hear from this panel.
            add { }
            remove { }
        }

        object Abb.pm
        {
            // Routed through DataContext, so child bindings inherit whatever object the host
            // assigns.
            get => DataContext;
            set => DataContext = value;
        }
    }
}
