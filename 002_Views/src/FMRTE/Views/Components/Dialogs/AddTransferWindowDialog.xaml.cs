/*
 * Loads the dialog's XAML-defined user control and exposes it through IView. The view model is
 * stored as DataContext, so the XAML bindings resolve against it.
 */
using System;
using System.Windows.Controls;

namespace FMRTE.Views.Components.Dialogs
{
    /// <summary>
    /// Interaction logic for AddTransferWindowDialog.xaml
    /// </summary>
    internal partial class AddTransferWindowDialog : UserControl, IView
    {
        public AddTransferWindowDialog()
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            // The Closed event cannot be subscribed or unsubscribed; either attempt throws
            // NotSupportedException.
            add => throw new NotSupportedException();
            remove => throw new NotSupportedException();
        }

        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
