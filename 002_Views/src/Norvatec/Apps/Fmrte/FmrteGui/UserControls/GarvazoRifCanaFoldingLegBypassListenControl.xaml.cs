/*
 * WPF user control that hands its IView view model straight to DataContext, so bindings in its
 * markup resolve against that object.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Apps.Fmrte.FmrteGui.UserControls
{
    /// <summary>
    /// Interaction logic for GarvazoRifCanaFoldingLegBypassListenControl.xaml
    /// </summary>
    partial class GarvazoRifCanaFoldingLegBypassListenControl : UserControl, IView
    {
        public GarvazoRifCanaFoldingLegBypassListenControl()
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Reading returns the current DataContext, which may be inherited from a parent element.
        /// </summary>
        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
