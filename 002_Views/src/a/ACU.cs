using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace a
{
    /// <summary>
    /// Interaction logic for ACU.xaml
    /// </summary>
    public partial class Acu : UserControl, Abb
    {
        event EventHandler Abb.Aa
        {
            // Handlers are ignored, so Aa never fires for this panel.
            add { }
            remove { }
        }

        /// <summary>
        /// Setting pm replaces the DataContext that child bindings inherit.
        /// </summary>
        object Abb.pm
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
