/*
 * A WPF user control whose content is defined in XAML.
 */
using System.Windows.Controls;

namespace Views;

public partial class FirstPage : UserControl {
    public FirstPage()
    {
        // Builds the XAML content; named elements exist only after this call.
        InitializeComponent();
    }
}
