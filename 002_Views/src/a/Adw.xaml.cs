/*
 * Internal WPF user control implementing IView; setting the view model replaces the DataContext
 * directly, with no check or conversion of the value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Norvatec.Framework;

namespace a
{
    /// <summary>
    /// Interaction logic for Adw.xaml
    /// </summary>
    internal partial class Adw : UserControl, IView
    {
        #region Public Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public Adw()
        {
            this.InitializeComponent();
        }

        #endregion Public Constructors

        event EventHandler IView.Closed
        {
            // Handlers are dropped, so Closed never reaches any subscriber.
            add { }
            remove { }
        }

        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
