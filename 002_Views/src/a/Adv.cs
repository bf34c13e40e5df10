using System;
using System.Windows.Controls;

namespace a
{
    /// <summary>
    /// Interaction logic for Adv.xaml
    /// </summary>
    internal partial class Adv : UserControl, Abb
    {
        #region Constructor
        public Adv()
        {
            InitializeComponent();
            // Must follow InitializeComponent so the loaded layout exists when this panel is
            // passed on.
            bvn.g(this);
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
        /// Subscribing or unsubscribing through Abb always throws.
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
