/*
 * A WPF user control whose constructor only loads its XAML-defined content.
 */
using System.Windows.Controls;

namespace Views;

internal partial class ProfilePanel : UserControl
{
    public ProfilePanel()
    {
        InitializeComponent();
    }
}
