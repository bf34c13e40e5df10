/*
 * Loads the options page's XAML and ties the IView view model to the control's DataContext.
 */
using System;
using System.Windows.Controls;

namespace Views
{
    internal partial class HotKeyOptionsPage : UserControl, IView
    {
        #region Ctor
        public HotKeyOptionsPage()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Empty accessors drop every handler, so this page never signals Closed.
        /// </summary>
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
