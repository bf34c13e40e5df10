using System;
using System.Windows.Controls;

namespace a
{
    internal partial class Aes : UserControl, Abb
    {
        public Aes()
        {
            InitializeComponent();
        }

        event EventHandler Abb.Aa
        {
            add { throw oc.x(); }
            remove { throw oc.x(); }
        }

        object Abb.pm
        {
            get => bug.x(this);
            set => es.x(this, value);
        }
    }
}
