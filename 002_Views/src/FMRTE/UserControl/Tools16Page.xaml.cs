using System;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE.UserControls
{
    /// <summary>
    /// Interaction logic for Tools16Page.xaml
    /// </summary>
    public partial class Tools16Page : System.Windows.Controls.UserControl, Abb
    {
        public Tools16Page()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Subscribing or unsubscribing via Abb always throws NotSupportedException, so callers
        /// must not attach handlers.
        /// </summary>
        event EventHandler Abb.Aa
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Setting this replaces DataContext and rebinds the panel.
        /// </summary>
        object Abb.pm
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
