/*
 * Code-behind for a user control that only initializes its markup.
 */
using System.Windows.Controls;

namespace Views;

internal partial class ValueDisplay : UserControl
{
    public ValueDisplay() => InitializeComponent();
}
