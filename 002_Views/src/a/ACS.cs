using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace a
{
    /// <summary>
    /// Interaction logic for ACS.xaml
    /// </summary>
    public partial class Acs : UserControl, Abb
    {
        event EventHandler Abb.Aa
        {
            // Subscriptions are discarded, so Aa never fires here.
            add { }
            remove { }
        }

        object Abb.pm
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
