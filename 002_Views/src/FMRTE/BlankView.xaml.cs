using System;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE {
    /// <summary>
    /// BlankView.xaml etkileşim mantığı
    /// </summary>
    public partial class BlankView : UserControl, IView {

        public BlankView() {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            // Subscribing stores nothing; this view never raises Closed.
            add
            {
            }
            remove
            {
            }
        }

        object IView.ViewModel
        {
            // Backed by DataContext, though this view has no child elements to inherit it.
            get => DataContext;
            set => DataContext = value;
        }
    }
}
