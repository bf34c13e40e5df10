namespace Views;

using System.Windows.Controls;

/// <summary>
/// Interaction logic for SimplePage.xaml
/// </summary>
public partial class SimplePage : UserControl
{
    /// <summary>
    /// Only loads the XAML layout; the page has no logic of its own.
    /// </summary>
    public SimplePage()
    {
        InitializeComponent();
    }
}
