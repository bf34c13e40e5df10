using System;
using System.Windows.Controls;

namespace a
{
    /// <summary>
    /// Interaction logic for Adw.xaml
    /// </summary>
    internal partial class Adw : UserControl, IView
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
        /// Reachable only through an IView reference; no backing field is kept here.
        /// </summary>
        object IView.ViewModel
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
        event EventHandler IView.Closed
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
