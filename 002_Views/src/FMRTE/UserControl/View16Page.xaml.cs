using System;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE.UserControls
{
    /// <summary>
    /// Interaction logic for View16Page.xaml
    /// </summary>
    public partial class View16Page : System.Windows.Controls.UserControl, IView
    {
        public View16Page()
        {
            // Creates ContentHost, so it must run before ContentHost is used.
            InitializeComponent();
        }

        /// <summary>
        /// Adding or removing a handler through IView always throws NotSupportedException.
        /// </summary>
        event EventHandler IView.Closed
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Kept in DataContext, which ContentHost inherits unless given its own.
        /// </summary>
        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
