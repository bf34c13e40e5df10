using System;
using System.Windows;
using System.Windows.Controls;
using Norvatec.Framework;

namespace a
{
    /// <summary>
    /// Interaction logic for Adu.xaml
    /// </summary>
    public partial class Adu : UserControl, IView
    {
        #region Public Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public Adu()
        {
            // Loads the layout from Adu.xaml; it must run before any element declared in the
            // markup is used.
            this.InitializeComponent();
        }

        #endregion Public Constructors

        /// <summary>
        /// Handlers passed here are discarded and never raised, so subscribers through IView get no
        /// notifications.
        /// </summary>
        event EventHandler IView.Closed
        {
            add { }
            remove { }
        }

        object IView.ViewModel
        {
            // Reads DataContext, which may be inherited from a parent element when none was set
            // here.
            get => DataContext;
            set => DataContext = value;
        }
    }
}
