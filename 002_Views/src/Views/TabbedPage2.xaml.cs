/*
 * WPF user control usable as an IView, whose view model is its DataContext and which offers no
 * close notification.
 */
using System;
using System.Windows.Controls;

namespace Views
{
    /// <summary>
    /// Interaction logic for TabbedPage2.xaml
    /// </summary>
    public partial class TabbedPage2 : UserControl, IView
    {
        public TabbedPage2()
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            // Any attempt to subscribe or unsubscribe throws NotSupportedException, so callers
            // must not attach handlers to Closed.
            add => throw new NotSupportedException();
            remove => throw new NotSupportedException();
        }

        object IView.ViewModel {
            // XAML bindings in this control see whatever object is assigned here.
            get => DataContext;
            set => DataContext = value;
        }
    }
}
