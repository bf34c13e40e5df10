using System;
using System.Windows.Controls;

namespace a
{
    public partial class Acr : UserControl, Abb
    {
        private EventHandler _aa;

        public Acr()
        {
            bvj.x(this);
        }

        /// <summary>
        /// Explicit implementation, so handlers can only be attached through an Abb reference,
        /// never through Acr itself.
        /// </summary>
        event EventHandler Abb.Aa
        {
            // Adding the same handler twice lists it twice.
            add => _aa += value;
            // Removes only the last matching registration; removing a handler never added leaves
            // _aa unchanged.
            remove => _aa -= value;
        }

        /// <summary>
        /// Explicit as well, so callers need an Abb-typed reference.
        /// </summary>
        object Abb.pm
        {
            get => bug.x(this);
            set => es.x(this, value);
        }
    }

    public partial class Acs : UserControl, Abb
    {
        private EventHandler _aa;

        public Acs()
        {
            bvk.x(this);
        }

        event EventHandler Abb.Aa
        {
            add => _aa += value;
            remove => _aa -= value;
        }

        object Abb.pm
        {
            get => bug.x(this);
            set => es.x(this, value);
        }
    }

    public partial class Acu : UserControl, Abb
    {
        private EventHandler _aa;

        public Acu()
        {
            bvm.x(this);
        }

        event EventHandler Abb.Aa
        {
            add => _aa += value;
            remove => _aa -= value;
        }

        object Abb.pm
        {
            get => bug.x(this);
            set => es.x(this, value);
        }
    }

    public partial class Acv : UserControl, Abb
    {
        private EventHandler _aa;

        public Acv()
        {
            bvn.x(this);
        }

        event EventHandler Abb.Aa
        {
            add => _aa += value;
            remove => _aa -= value;
        }

        object Abb.pm
        {
            get => bug.x(this);
            set => es.x(this, value);
        }
    }
}
