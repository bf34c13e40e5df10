/*
 * WPF user control serving as an IView; assigning its view model sets DataContext, which XAML
 * bindings read.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Views
{
    public partial class ContentHostView : UserControl, IView
    {
        public ContentHostView()
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            // Handlers are discarded, so Closed cannot fire.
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
