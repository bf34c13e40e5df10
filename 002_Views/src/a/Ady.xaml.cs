/*
 * Public WPF user control implementing IView by passing its view model through DataContext and
 * ignoring Closed subscriptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Norvatec.Framework;

namespace a
{
    /// <summary>
    /// Interaction logic for Ady.xaml
    /// </summary>
    public partial class Ady : UserControl, IView
    {
        #region Public Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public Ady()
        {
            this.InitializeComponent();
        }

        #endregion Public Constructors

        event EventHandler IView.Closed
        {
            add { }
            remove { }
        }

        object IView.ViewModel
        {
            // Returns DataContext, which WPF may inherit from a parent element, so the result can
            // be non-null even if nothing was assigned through IView.
            get => DataContext;
            set => DataContext = value;
        }
    }
}
