using System.Windows;
using System.Windows.Controls;

namespace Dialogs
{
    /// <summary>
    /// Interaction logic for CardPanel.xaml
    /// </summary>
    internal sealed partial class CardPanel : UserControl
    {
    }
}
