/*
 * WPF user control serving as an IView; its view model is held in DataContext, so bindings in its
 * XAML resolve against whatever object is assigned.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Norvatec.Framework;

namespace a
{
    /// <summary>
    /// Interaction logic for Adv.xaml
    /// </summary>
    internal partial class Adv : UserControl, IView
    {
        #region Public Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public Adv()
        {
            // Loads the XAML markup; named elements exist only after this call.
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
            get => DataContext;
            set => DataContext = value;
        }
    }
}
