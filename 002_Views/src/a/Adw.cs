using System;
using System.Windows.Controls;

namespace a
{
    /// <summary>
    /// Interaction logic for Adw.xaml
    /// </summary>
    internal partial class Adw : UserControl, Abb
    {
        #region Constructor
        public Adw()
        {
            InitializeComponent();
            // Must follow InitializeComponent so the layout exists when this panel is passed on.
            bvo.g(this);
        }
        #endregion
        #region Properties
        #region MVVM
        /// <summary>
        /// Reachable only through an Abb reference; no backing field is kept here.
        /// </summary>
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
