/*
 * WPF login page that hands its FMRTE_Page view model straight to DataContext, which its XAML
 * bindings and child elements inherit.
 */
using System;
using System.Windows.Controls;

namespace Views
{
    internal partial class LoginPage3 : UserControl, FMRTE_Page
    {
        public LoginPage3()
        {
            InitializeComponent();
        }

        #region FMRTE_Page implementation

        event EventHandler FMRTE_Page.RepChanged
        {
            // Nothing is kept on subscribe, so handlers attached to RepChanged never run.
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
