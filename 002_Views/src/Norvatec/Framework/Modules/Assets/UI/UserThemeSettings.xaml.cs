/*
 * Code-behind giving a XAML-defined control the IView interface; it passes the view model through
 * to DataContext and does not support the Closed event.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Norvatec.Framework.Modules.Assets.UI
{
    /// <summary>
    /// Interaction logic for UserThemeSettings.xaml
    /// </summary>
    public partial class UserThemeSettings : UserControl, IView
    {
        public UserThemeSettings()
        {
            // InitializeComponent loads the XAML markup and has to run before the control's named
            // elements are used.
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
