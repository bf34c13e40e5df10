/*
 * WPF user control whose constructor only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace Views;
public partial class ComponentView : UserControl
{
    public ComponentView()
    {
        // Must run before any named XAML elements are used.
        InitializeComponent();
    }
}
