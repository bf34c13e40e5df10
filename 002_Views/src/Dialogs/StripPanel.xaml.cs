using System.Windows;
using System.Windows.Controls;

using System.Drawing.Imaging;

using FMRTE_Framework.GameObjects;

namespace Dialogs
{
    /// <summary>
    /// Interaction logic for StripPanel.xaml
    /// </summary>
    internal sealed partial class StripPanel : UserControl
    {
    }
}
