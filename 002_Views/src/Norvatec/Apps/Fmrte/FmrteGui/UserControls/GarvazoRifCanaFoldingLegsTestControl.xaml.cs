/*
 * WPF user control implementing IView, with DataContext serving as the view model its XAML
 * bindings use.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Apps.Fmrte.FmrteGui.UserControls
{
    /// <summary>
    /// Interaction logic for GarvazoRifCanaFoldingLegsTestControl.xaml
    /// </summary>
    partial class GarvazoRifCanaFoldingLegsTestControl : UserControl, IView
    {
        public GarvazoRifCanaFoldingLegsTestControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closed has no backing delegate, so added handlers are discarded and never called.
        /// </summary>
        event EventHandler IView.Closed
        {
            add { }
            remove { }
        }

        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
