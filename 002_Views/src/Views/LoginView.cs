/*
 * WPF user control whose constructor only loads its XAML content through InitializeComponent.
 */
using System.Windows.Controls;

namespace Views;

public partial class LoginView : UserControl
{
    public LoginView()
    {
        InitializeComponent();
    }
}
