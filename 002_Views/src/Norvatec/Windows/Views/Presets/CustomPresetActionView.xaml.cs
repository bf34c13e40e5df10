/*
 * WPF user control whose constructor does nothing but load its XAML-declared layout.
 */
using System.Windows.Controls;

namespace Norvatec.Windows.Views.Presets
{
    public partial class CustomPresetActionView : UserControl
    {
        public CustomPresetActionView()
        {
            InitializeComponent();
        }
    }
}
