/*
 * Loads its markup through InitializeComponent and acts as an IView whose view model is held as
 * the DataContext; its Closed event is not available.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Views
{
    /// <summary>
    /// Interaction logic for FormationPanel.xaml
    /// </summary>
    public partial class FormationPanel : UserControl, global::IView
    {
        /// <summary>
        /// FormationPanel Constructor
        /// </summary>
        public FormationPanel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Attaching or detaching a handler through IView throws NotSupportedException, so callers
        /// cannot observe this panel closing.
        /// </summary>
        event EventHandler global::IView.Closed
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        object global::IView.ViewModel
        {
            get => this.DataContext;
            set => this.DataContext = value;
        }
    }
}
