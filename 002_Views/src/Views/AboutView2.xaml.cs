/*
 * WPF user control code-behind whose constructor builds the XAML-declared visual tree.
 */
using System.Windows.Controls;

namespace Views
{
    public partial class AboutView2 : UserControl
    {
        public AboutView2()
        {
            this.InitializeComponent();
        }
    }
}
