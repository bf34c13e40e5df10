/*
 * WPF user control code-behind whose constructor only loads the layout declared in XAML.
 */
using System.Windows.Controls;

namespace Norvatec.Windows.Views.Presets
{
    public partial class AddPlayerInjuryPresetActionView : UserControl
    {
        public AddPlayerInjuryPresetActionView()
        {
            InitializeComponent();
        }
    }
}
