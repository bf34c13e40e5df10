using System;
using System.Windows;
using System.Windows.Controls;
using Norvatec.Framework;

namespace a
{
    /// <summary>
    /// Interaction logic for Adx.xaml
    /// </summary>
    internal partial class Adx : UserControl, IView
    {
        #region Public Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public Adx()
        {
            // The markup's x:ClassModifier must stay in step with this class's internal access.
            this.InitializeComponent();
        }

        #endregion Public Constructors

        event EventHandler IView.Closed
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Reachable only through IView, since this is an explicit interface implementation.
        /// </summary>
        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
