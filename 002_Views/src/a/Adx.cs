using System;
using System.Windows.Controls;

namespace a
{
    /// <summary>
    /// Interaction logic for Adx.xaml
    /// </summary>
    internal partial class Adx : UserControl, IView
    {
        #region Constructor
        public Adx()
        {
            InitializeComponent();
            // Must follow InitializeComponent so the layout exists when this panel is passed on.
            bvp.g(this);
        }
        #endregion
        #region Properties
        #region MVVM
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
        /// <summary>
        /// Both accessors always throw, so no caller may subscribe through IView.
        /// </summary>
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
