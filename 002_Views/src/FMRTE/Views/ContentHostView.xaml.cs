/*
 * A WPF user control exposed through IView, whose view model is simply the control's DataContext.
 */
using System;
using System.Windows.Controls;

namespace FMRTE.Views
{
    public partial class ContentHostView : UserControl, IView
    {
        public ContentHostView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The empty accessors drop every handler, so Closed subscribers are not called back.
        /// </summary>
        event EventHandler IView.Closed
        {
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
