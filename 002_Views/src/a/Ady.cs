/*
 * Puts IView on a WPF user control. After its XAML loads, the control passes itself to bvq.g. The
 * ViewModel property stores nothing locally: get returns bth.g(this) and set forwards the value to
 * dv.g(this, value).
 */
using System;
using System.Windows.Controls;

namespace a
{
    /// <summary>
    /// Interaction logic for Ady.xaml
    /// </summary>
    public partial class Ady : UserControl, IView
    {
        #region Constructor
        public Ady()
        {
            InitializeComponent();
            // This is called only once InitializeComponent has returned, so the elements declared
            // in XAML exist by then.
            bvq.g(this);
        }
        #endregion
        #region Properties
        #region MVVM
        /// <summary>
        /// This is an explicit implementation, so it can be reached only through an IView
        /// reference.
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
        /// <summary>
        /// Adding or removing a handler through IView always throws.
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
