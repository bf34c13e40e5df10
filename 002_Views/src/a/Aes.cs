using System;
using System.Windows.Controls;

namespace a
{
    internal partial class Aes : UserControl, IView
    {
        public Aes()
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            add { throw oc.x(); }
            remove { throw oc.x(); }
        }

        object IView.ViewModel
        {
            get => bug.x(this);
            set => es.x(this, value);
        }
    }
}
