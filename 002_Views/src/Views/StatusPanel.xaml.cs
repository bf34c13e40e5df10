/*
 * WPF user control code-behind whose constructor hands the new instance to ViewBootstrapper.p.
 */
using System.Windows.Controls;

namespace Views;

public partial class StatusPanel : UserControl
{
    public StatusPanel()
    {
        ViewBootstrapper.p(this);
    }
}
