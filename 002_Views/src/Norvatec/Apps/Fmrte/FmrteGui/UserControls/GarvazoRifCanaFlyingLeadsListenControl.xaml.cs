/*
 * WPF user control whose IView view model is simply its DataContext, so its XAML bindings read the
 * given object.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Apps.Fmrte.FmrteGui.UserControls
{
    /// <summary>
    /// Interaction logic for GarvazoRifCanaFlyingLeadsListenControl.xaml
    /// </summary>
    partial class GarvazoRifCanaFlyingLeadsListenControl : UserControl, IView
    {
        public GarvazoRifCanaFlyingLeadsListenControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty accessors keep no handlers, so Closed subscribers are never invoked.
        /// </summary>
        event EventHandler IView.Closed
        {
            add { }
            remove { }
        }

        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
