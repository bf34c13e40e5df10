/*
 * Code-behind for a WPF user control that only loads its XAML-declared content.
 */
using System.Windows.Controls;

namespace Norvatec.Windows.Views.Teams
{
    public partial class KitItemInformationView : UserControl
    {
        public KitItemInformationView()
        {
            InitializeComponent();
        }
    }
}
