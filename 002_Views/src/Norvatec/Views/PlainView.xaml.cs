/*
 * WPF user control that plays the IView role, with the view model held as its DataContext for
 * bindings.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Views
{
    public partial class PlainView : UserControl, IView
    {
        public PlainView()
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            // Empty accessors drop every handler, so Closed never fires.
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
