/*
 * Constructing this WPF control just loads its XAML markup into the control.
 */
using System.Windows.Controls;

namespace Norvatec.Windows.Views
{
    public partial class PresetsView : UserControl
    {
        public PresetsView()
        {
            InitializeComponent();
        }
    }
}
