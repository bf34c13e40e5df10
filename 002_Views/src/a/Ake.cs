using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace a
{
    internal partial class Ake : UserControl, global::Abb
    {
        public Ake()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which assigns Ais from the XAML.
            yt.x(this.Ais, yx.x(null, null));
            yk.x(this.Ais, new MouseButtonEventHandler(this.Aiw));
        }

        /// <summary>
        /// Subscribers are discarded, so this event never fires.
        /// </summary>
        event EventHandler global::Abb.Aa
        {
            add { }
            remove { }
        }

        object global::Abb.pm
        {
            get => bug.x(this);
            set => es.x(this, value);
        }
    }
}
