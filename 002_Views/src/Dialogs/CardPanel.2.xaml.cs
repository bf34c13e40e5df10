using System.Windows.Controls;

namespace Dialogs
{
    internal sealed partial class CardPanel : UserControl
    {
    }
}
