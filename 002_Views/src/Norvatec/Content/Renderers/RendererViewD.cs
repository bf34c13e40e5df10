using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

#pragma warning disable 1591

namespace Norvatec.Content.Renderers
{
    public partial class RendererViewD : System.Windows.Controls.UserControl, global::Abb
    {
        public RendererViewD()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Adding or removing a handler always throws InvalidOperationException, so callers must
        /// never subscribe to Aa on this panel.
        /// </summary>
        event System.EventHandler global::Abb.Aa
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
        
        object global::Abb.pm
        {
            get
            {
                // Reading hp returns the panel itself, not the value last set, which lands only in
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
