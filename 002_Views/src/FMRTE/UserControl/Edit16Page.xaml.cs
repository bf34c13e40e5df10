using System;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE.UserControls
{
    /// <summary>
    /// Interaction logic for Edit16Page.xaml
    /// </summary>
    public partial class Edit16Page : System.Windows.Controls.UserControl, IView
    {
        public Edit16Page()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any subscription through IView throws NotSupportedException, so this panel never raises
        /// Closed.
        /// </summary>
        event EventHandler IView.Closed
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Reads and writes DataContext, which child elements inherit.
        /// </summary>
        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
