/*
 * Exposes its XAML-loaded content through IView; setting ViewModel replaces DataContext, which
 * rebinds every binding that inherits it.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Notification
{
    internal partial class AppNotificationView : UserControl, IView
    {
        public AppNotificationView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Empty accessors discard each handler, so this control never notifies Closed subscribers.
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
