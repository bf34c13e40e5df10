/*
 * Code-behind that fits a XAML-defined control to the IView contract; the view model is not kept
 * in a field but read and written through DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Norvatec.Framework.Modules.Assets.UI
{
    /// <summary>
    /// Interaction logic for InputSettings.xaml
    /// </summary>
    public partial class InputSettings : UserControl, IView
    {
        public InputSettings()
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        /// <summary>
        /// Because the value lives in DataContext, bindings in the XAML resolve against whatever
        /// object is assigned here.
        /// </summary>
        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
