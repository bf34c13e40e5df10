/*
 * A WPF user control implementing IView, with its view model kept in DataContext.
 */
using System;
using System.Windows.Controls;

namespace FMRTE.Views
{
    public partial class StatusView : UserControl, IView
    {
        public StatusView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The add and remove accessors store nothing, so Closed handlers are never invoked.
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
