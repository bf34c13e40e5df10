using System.Windows;
using System.Windows.Controls;

namespace FMRTE_GUI
{
    /// <summary>
    /// Interaction logic for FM_DialogBoxUserControl.xaml
    /// </summary>
    internal partial class FM_DialogBoxUserControl : UserControl
    {
    }
}
