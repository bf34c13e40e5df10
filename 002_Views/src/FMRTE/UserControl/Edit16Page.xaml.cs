using System;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE.UserControls
{
    /// <summary>
    /// Interaction logic for Edit16Page.xaml
    /// </summary>
    public partial class Edit16Page : System.Windows.Controls.UserControl, Abb
    {
        public Edit16Page()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any subscription through Abb throws NotSupportedException, so this panel never raises
        /// Aa.
        /// </summary>
        event EventHandler Abb.Aa
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Reads and writes DataContext, which child elements inherit.
        /// </summary>
        object Abb.pm
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
