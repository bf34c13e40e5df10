/*
 * WPF page whose FMRTE_Page view model is just its DataContext, so assigning a view model rebinds
 * the page's XAML bindings.
 */
using System;
using System.Windows.Controls;

namespace Views
{
    internal partial class DetailPage2 : UserControl, FMRTE_Page
    {
        public DetailPage2()
        {
            InitializeComponent();
        }

        #region FMRTE_Page implementation

        event EventHandler FMRTE_Page.RepChanged
        {
            // The empty accessors store no handlers, so RepChanged subscribers are never called.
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
