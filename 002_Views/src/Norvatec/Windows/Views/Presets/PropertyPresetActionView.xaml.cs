/*
 * User control code-behind; construction only builds the element tree defined in XAML.
 */
using System.Windows.Controls;

namespace Norvatec.Windows.Views.Presets
{
    public partial class PropertyPresetActionView : UserControl
    {
        public PropertyPresetActionView()
        {
            InitializeComponent();
        }
    }
}
