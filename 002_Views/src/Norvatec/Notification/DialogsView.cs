/*
 * Exposes its XAML-defined content through IView, with the view model stored as DataContext for
 * data binding.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Notification
{
    internal partial class DialogsView : UserControl, IView
    {
        public DialogsView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Added handlers are dropped, so Closed cannot reach any subscriber from this control.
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
