/*
 * Four WPF UserControl classes implement IView in the same way. Each constructor passes the new
 * control to a static helper, the Closed event keeps its subscribers in a private delegate field,
 * and ViewModel forwards reads to bug.x and writes to es.x, passing the control itself. Apart from
 * their names, the classes differ only in which helper their constructor calls.
 */
using System;
using System.Windows.Controls;

namespace a
{
    public partial class Acr : UserControl, IView
    {
        /// <summary>
        /// Holds the combined delegate of every Closed subscriber. Removing a handler that was
        /// never added leaves it unchanged.
        /// </summary>
        private EventHandler _aa;

        public Acr()
        {
            bvj.x(this);
        }

        /// <summary>
        /// Explicit implementation, so handlers can only be attached through an IView reference,
        /// never through Acr itself.
        /// </summary>
        event EventHandler IView.Closed
        {
            add => _aa += value;
            remove => _aa -= value;
        }

        /// <summary>
        /// Explicit as well, so callers need an IView-typed reference.
        /// </summary>
        object IView.ViewModel
        {
            get => bug.x(this);
            set => es.x(this, value);
        }
    }

    public partial class Acs : UserControl, IView
    {
        private EventHandler _aa;

        public Acs()
        {
            // This helper call is the only per-class difference from Acr.
            bvk.x(this);
        }

        event EventHandler IView.Closed
        {
            add => _aa += value;
            remove => _aa -= value;
        }

        object IView.ViewModel
        {
            get => bug.x(this);
            set => es.x(this, value);
        }
    }

    public partial class Acu : UserControl, IView
    {
        private EventHandler _aa;

        public Acu()
        {
            bvm.x(this);
        }

        event EventHandler IView.Closed
        {
            add => _aa += value;
            remove => _aa -= value;
        }

        object IView.ViewModel
        {
            get => bug.x(this);
            set => es.x(this, value);
        }
    }

    public partial class Acv : UserControl, IView
    {
        private EventHandler _aa;

        public Acv()
        {
            bvn.x(this);
        }

        event EventHandler IView.Closed
        {
            add => _aa += value;
            remove => _aa -= value;
        }

        object IView.ViewModel
        {
            get => bug.x(this);
            set => es.x(this, value);
        }
    }
}
