/*
 * A WPF user control that shows XAML-defined content and adds no behaviour.
 */
using System.Windows.Controls;

namespace Views;

public partial class SecondPage : UserControl {
    public SecondPage()
    {
        // Creates the XAML-declared elements before the control is displayed.
        InitializeComponent();
    }
}
