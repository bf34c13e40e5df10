/*
 * WPF user control code-behind; its constructor loads the control's XAML-defined content.
 */
using System.Windows.Controls;

namespace Views
{
    public partial class SettingsView2 : UserControl
    {
        public SettingsView2()
        {
            this.InitializeComponent();
        }
    }
}
