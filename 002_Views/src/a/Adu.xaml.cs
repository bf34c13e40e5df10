using System;
using System.Windows;
using System.Windows.Controls;
using Norvatec.Framework;

namespace a
{
    /// <summary>
    /// Interaction logic for Adu.xaml
    /// </summary>
    public partial class Adu : UserControl, Abb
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
        /// Handlers passed here are discarded and never raised, so subscribers through Abb get no
        /// notifications.
        /// </summary>
        event EventHandler Abb.Aa
        {
            add { }
            remove { }
        }

        object Abb.pm
        {
            // Reads DataContext, which may be inherited from a parent element when none was set
            // here.
            get => DataContext;
            set => DataContext = value;
        }
    }
}
