using System;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE {
    /// <summary>
    /// BlankView.xaml etkileşim mantığı
    /// </summary>
    public partial class BlankView : UserControl, Abb {

        public BlankView() {
            InitializeComponent();
        }

        event EventHandler Abb.Aa
        {
            // Subscribing stores nothing; this view never raises Aa.
            add
            {
            }
            remove
            {
            }
        }

        object Abb.pm
        {
            // Backed by DataContext, though this view has no child elements to inherit it.
            get => DataContext;
            set => DataContext = value;
        }
    }
}
