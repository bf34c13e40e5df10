/*
 * Code-behind for a XAML user control. Its constructor only loads the markup layout through
 * InitializeComponent and adds no behaviour of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace FMRTE_GUI
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    partial class UserControl1 : UserControl
    {
        public UserControl1()
        {
            InitializeComponent();
        }
    }
}
