/*
 * WPF user control exposed as an IView: its Closed event ignores every subscription, and its
 * ViewModel property forwards reads and writes to helper calls.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace a
{
    internal partial class Ake : UserControl, global::IView
    {
        public Ake()
        {
            // InitializeComponent must run first so that the Ais element exists before the calls
            // below use it.
            InitializeComponent();
            yt.x(this.Ais, yx.x(null, null));
            yk.x(this.Ais, new MouseButtonEventHandler(this.Aiw));
        }

        event EventHandler global::IView.Closed
        {
            add { }
            remove { }
        }

        object global::IView.ViewModel
        {
            get => bug.x(this);
            set => es.x(this, value);
        }
    }
}
