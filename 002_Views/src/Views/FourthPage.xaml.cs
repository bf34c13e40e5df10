/*
 * A WPF user control whose visual content comes from XAML.
 */
using System.Windows.Controls;

namespace Views;

public partial class FourthPage : UserControl {
    public FourthPage()
    {
        // Loads the XAML markup so the control's elements are created.
        InitializeComponent();
    }
}
