using System;
using System.Windows.Controls;

namespace a
{
    /// <summary>
    /// Interaction logic for Ady.xaml
    /// </summary>
    public partial class Ady : UserControl, Abb
    {
        #region Constructor
        public Ady()
        {
            InitializeComponent();
            // Must follow InitializeComponent so the layout exists when this panel is passed on.
            bvq.g(this);
        }
        #endregion
        #region Properties
        #region MVVM
        object Abb.pm
        {
            get
            {
                return bth.g(this);
            }
            set
            {
                dv.g(this, value);
            }
        }
        /// <summary>
        /// Adding or removing a handler through Abb always throws.
        /// </summary>
        event EventHandler Abb.Aa
        {
            add
            {
                throw nf.g();
            }
            remove
            {
                throw nf.g();
            }
        }
        #endregion
        #endregion
    }
}
