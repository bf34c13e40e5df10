/*
 * WPF report page that exposes DataContext as its FMRTE_Page view model, so setting the view model
 * changes what the XAML binds to.
 */
using System;
using System.Windows.Controls;

namespace Views
{
    internal partial class ReportPage2 : UserControl, FMRTE_Page
    {
        public ReportPage2()
        {
            InitializeComponent();
        }

        #region FMRTE_Page implementation

        event EventHandler FMRTE_Page.RepChanged
        {
            // Subscriptions are discarded here, so RepChanged never reaches any handler.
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
