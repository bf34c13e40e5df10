/*
 * WPF control whose host view model is simply its DataContext; StateChanged accepts subscriptions
 * but keeps none, so it never fires.
 */
using System;
using System.Windows.Controls;

namespace Views
{
    public partial class SettingsPage8 : UserControl, IViewModelHost
    {
        public SettingsPage8()
        {
            InitializeComponent();
        }

        event EventHandler IViewModelHost.StateChanged
        {
            add { }
            remove { }
        }

        object IViewModelHost.ViewModel2
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
