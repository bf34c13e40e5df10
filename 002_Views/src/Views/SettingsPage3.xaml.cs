/*
 * WPF settings page whose FMRTE_Page view model reads and writes DataContext, so the XAML bindings
 * follow whatever object is assigned.
 */
using System;
using System.Windows.Controls;

namespace Views
{
    internal partial class SettingsPage3 : UserControl, FMRTE_Page
    {
        public SettingsPage3()
        {
            InitializeComponent();
        }

        #region FMRTE_Page implementation

        event EventHandler FMRTE_Page.RepChanged
        {
            // The add and remove bodies are empty, so RepChanged handlers are dropped and never
            // invoked.
            add
            {
            }
            remove
            {
            }
        }

        object FMRTE_Page.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }

        #endregion
    }
}
