/*
 * Exposes its XAML content as an IView; the view model is read from and written to DataContext.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Notification
{
    internal partial class SnackbarView : UserControl, IView
    {
        public SnackbarView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Both accessors do nothing, so Closed handlers are never stored or invoked here.
        /// </summary>
        event EventHandler IView.Closed
        {
            add
            {
            }
            remove
            {
            }
        }

        object IView.ViewModel
        {
            get => this.DataContext;
            set => this.DataContext = value;
        }
    }
}
