/*
 * A WPF user control built entirely from its XAML markup.
 */
using System.Windows.Controls;

namespace Views;

public partial class ThirdPage : UserControl {
    public ThirdPage()
    {
        // Instantiates the markup's elements; code touching them must follow this.
        InitializeComponent();
    }
}
