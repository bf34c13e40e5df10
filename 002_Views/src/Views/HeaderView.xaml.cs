/*
 * WPF user control code-behind whose constructor hands the new instance to TitleBootstrapper.p.
 */
using System.Windows.Controls;

namespace Views;

public partial class HeaderView : UserControl
{
    public HeaderView()
    {
        TitleBootstrapper.p(this);
    }
}
