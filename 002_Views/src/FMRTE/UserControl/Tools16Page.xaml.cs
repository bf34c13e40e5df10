using System;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE.UserControls
{
    /// <summary>
    /// Interaction logic for Tools16Page.xaml
    /// </summary>
    public partial class Tools16Page : System.Windows.Controls.UserControl, IView
    {
        public Tools16Page()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Subscribing or unsubscribing via IView always throws NotSupportedException, so callers
        /// must not attach handlers.
        /// </summary>
        event EventHandler IView.Closed
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Setting this replaces DataContext and rebinds the panel.
        /// </summary>
        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
