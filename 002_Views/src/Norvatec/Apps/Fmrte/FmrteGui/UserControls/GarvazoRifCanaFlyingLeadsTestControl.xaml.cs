/*
 * WPF user control that implements IView by routing the view model through DataContext, where its
 * markup bindings pick it up.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Apps.Fmrte.FmrteGui.UserControls
{
    /// <summary>
    /// Interaction logic for GarvazoRifCanaFlyingLeadsTestControl.xaml
    /// </summary>
    partial class GarvazoRifCanaFlyingLeadsTestControl : UserControl, IView
    {
        public GarvazoRifCanaFlyingLeadsTestControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Subscriptions are accepted and dropped, since no delegate is stored to raise.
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
