using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace a
{
    /// <summary>
    /// Interaction logic for ACU.xaml
    /// </summary>
    public partial class Acu : UserControl, IView
    {
        event EventHandler IView.Closed
        {
            // Handlers are ignored, so Closed never fires for this panel.
            add { }
            remove { }
        }

        /// <summary>
        /// Setting ViewModel replaces the DataContext that child bindings inherit.
        /// </summary>
        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }

        public Acu()
        {
            InitializeComponent();
        }
    }
}
