using System;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE.UserControls
{
    /// <summary>
    /// Interaction logic for File16Page.xaml
    /// </summary>
    public partial class File16Page : System.Windows.Controls.UserControl, IView
    {
        public File16Page()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding or removing a handler through IView always throws NotSupportedException, so callers
        /// must not subscribe.
        /// </summary>
        event EventHandler IView.Closed
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Stored as DataContext, so setting it rebinds this panel.
        /// </summary>
        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
