using System;
using System.Windows.Controls;

namespace a
{
    /// <summary>
    /// Interaction logic for Adu.xaml
    /// </summary>
    public partial class Adu : UserControl, Abb
    {
        #region Constructor
        public Adu()
        {
            InitializeComponent();
            // Must follow InitializeComponent so the layout exists when this panel is passed on.
            bvm.g(this);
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
        /// Both accessors always throw, so subscribing through Abb never succeeds.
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
