/*
 * WPF control exposing its DataContext as the host view model; a double-click on PageRoot forwards
 * the current selection, when non-empty, for staff double-click handling.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace Views
{
    public partial class DetailPage6 : UserControl, IViewModelHost
    {
        public DetailPage6()
        {
            InitializeComponent();
            PageRoot.MouseDoubleClick += PageRoot_OnMouseDoubleClick;
            CommandBinder.p(PageRoot, CommandFactory2.p(null, null));
        }

        private void PageRoot_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var selection = ObjectWrapper.p(PageRoot);
            // A null result or a zero count ends the handler without forwarding anything.
            if (selection == null || ListCounter.p(selection) == 0)
                return;

            StaffDoubleClickHandler.p(sender, StaffDoubleClickResolver.p(selection, StaffTarget.Default, false));
        }

        event EventHandler IViewModelHost.StateChanged
        {
            // These accessors discard subscribers, so handlers added through the interface are
            // never called.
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
