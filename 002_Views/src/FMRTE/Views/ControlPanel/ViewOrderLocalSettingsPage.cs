/*
 * WPF user control for a view-order settings page, which implements IView with DataContext serving
 * as its view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE.Views.ControlPanel
{
    public partial class ViewOrderLocalSettingsPage : UserControl, IView
    {
        public ViewOrderLocalSettingsPage()
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            // Subscribing has no effect, because Closed stores no handlers and is never raised.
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
