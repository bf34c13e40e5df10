/*
 * WPF user control code-behind that hands itself to MenuBootstrapper.p when constructed.
 */
using System.Windows;
using System.Windows.Controls;

namespace Views;

public partial class MainMenuView : UserControl
{
    public MainMenuView()
    {
        MenuBootstrapper.p(this);
    }

    private void MessageButton_Click(object sender, RoutedEventArgs e)
    {
        // Passes the result of Host.p and string-table entry 8188 to Messages.p, with null as the
        // last argument.
        Messages.p(Host.p(), StringTable.Get(8188), null);
    }
}
