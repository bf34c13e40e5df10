/*
 * WPF user control for a display settings page, which satisfies IView by handing its view model
 * straight to DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE.Views.ControlPanel
{
    public partial class DisplayLocalSettingsPage : UserControl, IView
    {
        public DisplayLocalSettingsPage()
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            // Handlers are discarded, so subscribers are never notified of a close.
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
