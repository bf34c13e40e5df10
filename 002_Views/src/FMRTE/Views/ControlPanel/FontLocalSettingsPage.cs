/*
 * WPF user control for a font settings page, which implements IView with a close event that does
 * nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE.Views.ControlPanel
{
    public partial class FontLocalSettingsPage : UserControl, IView
    {
        public FontLocalSettingsPage()
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            add { }
            remove { }
        }

        object IView.ViewModel
        {
            // The view model is read from and written to DataContext, so the control's bindings
            // use that same object.
            get => DataContext;
            set => DataContext = value;
        }
    }
}
