using System;
using System.Windows.Controls;

namespace a
{
    /// <summary>
    /// Interaction logic for Adu.xaml
    /// </summary>
    public partial class Adu : UserControl, IView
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
        /// Both accessors always throw, so subscribing through IView never succeeds.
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
