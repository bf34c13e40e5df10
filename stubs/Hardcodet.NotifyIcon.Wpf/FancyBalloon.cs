// Stand-in for the tray icon library's sample balloon (not served by any registry): the editor creates one and
// shows nothing in it, so a plain control does.
using System.Windows.Controls;

namespace Samples
{
    public class FancyBalloon : UserControl
    {
    }
}
