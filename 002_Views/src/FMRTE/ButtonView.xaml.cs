/*
 * WPF user control that fits the IView contract, passing its view model straight through to
 * DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE
{
    public partial class ButtonView : UserControl, IView
    {
        public ButtonView()
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            // Handlers are dropped, so ActionButton clicks never reach Closed subscribers.
            add
            {
            }
            remove
            {
            }
        }

        /// <summary>
        /// Setting ViewModel replaces DataContext, so the XAML bindings resolve against whatever
        /// object was assigned.
        /// </summary>
        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
