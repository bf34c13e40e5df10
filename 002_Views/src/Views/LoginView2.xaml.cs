/*
 * WPF user control code-behind whose constructor runs InitializeComponent to load its XAML layout.
 */
using System.Windows.Controls;

namespace Views
{
    public partial class LoginView2 : UserControl
    {
        public LoginView2()
        {
            this.InitializeComponent();
        }
    }
}
