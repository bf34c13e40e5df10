/*
 * WPF user control implementing IView; reading or writing its view model goes straight through
 * DataContext.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Views
{
    public partial class SimpleView : UserControl, IView
    {
        public SimpleView()
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            // No handler is stored, so subscribers are never notified.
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
