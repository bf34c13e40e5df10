/*
 * WPF control exposing DataContext as the host view model, wiring PageRoot's double-click and
 * commands during construction.
 */
using System;
using System.Windows.Controls;

namespace Views
{
    public partial class ListPage4 : UserControl, IViewModelHost
    {
        public ListPage4()
        {
            // Runs first because it creates PageRoot, which the following lines subscribe to and
            // bind.
            InitializeComponent();
            PageRoot.MouseDoubleClick += PageRoot_OnMouseDoubleClick;
            CommandBinder.Bind(PageRoot, CommandFactory2.Create(null, null));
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
