/*
 * WPF user control whose constructor only loads its XAML content through InitializeComponent.
 */
using System.Windows.Controls;

namespace Views;

public partial class HomeView : UserControl
{
    public HomeView()
    {
        InitializeComponent();
    }
}
