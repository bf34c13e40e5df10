/*
 * WPF page view whose view model is read and written through DataContext; its Closed event rejects
 * every subscribe and unsubscribe with NotSupportedException.
 */
using System;
using System.Windows.Controls;

namespace Views
{
    public partial class SettingsPage10 : UserControl, IView
    {
        public SettingsPage10()
        {
            this.InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            add => throw new NotSupportedException();
            remove => throw new NotSupportedException();
        }

        object IView.ViewModel
        {
            get => this.DataContext;
            set => this.DataContext = value;
        }
    }
}
