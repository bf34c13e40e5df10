using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

#pragma warning disable 1591

namespace Norvatec.Content.Renderers
{
    public partial class RendererViewB : System.Windows.Controls.UserControl, global::IView
    {
        public RendererViewB()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Adding or removing a handler always throws InvalidOperationException, so callers must
        /// never subscribe to Closed on this panel.
        /// </summary>
        event System.EventHandler global::IView.Closed
        {
            add
            {
                throw new System.InvalidOperationException();
            }
            remove
            {
                throw new System.InvalidOperationException();
            }
        }
        
        object global::IView.ViewModel
        {
            get
            {
                // Reading ViewModel returns the panel itself, not the value last set, which lands only in
                // DataContext for bindings.
                return this;
            }
            set
            {
                this.DataContext = value;
            }
        }
    }
}

#pragma warning restore 1591
