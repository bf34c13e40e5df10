using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace a
{
    /// <summary>
    /// Interaction logic for ACR.xaml
    /// </summary>
    public partial class Acr : UserControl, Abb
    {
        /// <summary>
        /// Aa is implemented explicitly, so it is reachable only through an Abb reference.
        /// </summary>
        event EventHandler Abb.Aa
        {
            // Handlers are dropped without being stored, so Aa never fires for this panel.
            add { }
            remove { }
        }

        /// <summary>
        /// Backed by DataContext, so setting pm rebinds the panel.
        /// </summary>
        object Abb.pm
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
