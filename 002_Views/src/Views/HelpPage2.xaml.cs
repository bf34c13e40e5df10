/*
 * Code-behind for a WPF user control that only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace Views
{
    public partial class HelpPage2 : UserControl
    {
        public HelpPage2()
        {
            InitializeComponent();
        }
    }
}
