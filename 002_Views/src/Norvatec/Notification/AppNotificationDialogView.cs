/*
 * Presents its XAML-defined content as an IView, keeping the assigned view model in DataContext so
 * its bindings resolve against it.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Notification
{
    internal partial class AppNotificationDialogView : UserControl, IView
    {
        public AppNotificationDialogView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The accessors keep no handlers, so subscribing to Closed has no effect here.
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
