using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace a
{
    /// <summary>
    /// Interaction logic for ACS.xaml
    /// </summary>
    public partial class Acs : UserControl, IView
    {
        event EventHandler IView.Closed
        {
            // Subscriptions are discarded, so Closed never fires here.
            add { }
            remove { }
        }

        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }

        public Acs()
        {
            // Loads ACS.xaml; ActionButton is null until this runs.
            InitializeComponent();
        }
    }
}
