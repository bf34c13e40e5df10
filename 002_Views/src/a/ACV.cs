using System;
using System.Windows;
using System.Windows.Controls;

namespace a
{
    /// <summary>
    /// Interaction logic for ACV.xaml
    /// </summary>
    public partial class Acv : UserControl, IView
    {
        event EventHandler IView.Closed
        {
            // Subscribing to Closed stores nothing, so nothing is ever raised.
            add { }
            remove { }
        }

        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }

        public Acv()
        {
            // Builds the layout from ACV.xaml before the panel is used.
            InitializeComponent();
        }
    }
}
