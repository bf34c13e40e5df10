using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace a
{
    /// <summary>
    /// Interaction logic for ACR.xaml
    /// </summary>
    public partial class Acr : UserControl, IView
    {
        /// <summary>
        /// Closed is implemented explicitly, so it is reachable only through an IView reference.
        /// </summary>
        event EventHandler IView.Closed
        {
            // Handlers are dropped without being stored, so Closed never fires for this panel.
            add { }
            remove { }
        }

        /// <summary>
        /// Backed by DataContext, so setting ViewModel rebinds the panel.
        /// </summary>
        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }

        public Acr()
        {
            InitializeComponent();
        }
    }
}
