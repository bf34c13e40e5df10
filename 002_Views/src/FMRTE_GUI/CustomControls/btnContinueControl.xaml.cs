/*
 * Code-behind that only loads its XAML layout and exposes a teste property that always returns
 * true.
 */
using System.Windows;
using System.Windows.Controls;

namespace FMRTE_GUI.CustomControls
{
    /// <summary>
    /// Interaction logic for btnContinueControl.xaml
    /// </summary>
    partial class btnContinueControl : UserControl
    {
        public btnContinueControl()
        {
            InitializeComponent();
        }

        public bool teste { get { return true; } }
    }
}
