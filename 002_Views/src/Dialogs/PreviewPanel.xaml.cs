using System.Windows;
using System.Windows.Controls;

namespace Dialogs
{
    /// <summary>
    /// Interaction logic for PreviewPanel.xaml
    /// </summary>
    internal sealed partial class PreviewPanel : UserControl
    {
    }
}
