/*
 * Puts IView on a WPF user control. The constructor loads the XAML content and then hands the
 * control to bvn.g. Reads of ViewModel go through bth.g and writes through dv.g, each passing the
 * control itself.
 */
using System;
using System.Windows.Controls;

namespace a
{
    /// <summary>
    /// Interaction logic for Adv.xaml
    /// </summary>
    internal partial class Adv : UserControl, IView
    {
        #region Constructor
        public Adv()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so bvn.g receives the control with its XAML
            // elements already built.
            bvn.g(this);
        }
        #endregion
        #region Properties
        #region MVVM
        /// <summary>
        /// The control keeps no field for this value.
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
        /// Subscribing or unsubscribing through IView always throws.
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
