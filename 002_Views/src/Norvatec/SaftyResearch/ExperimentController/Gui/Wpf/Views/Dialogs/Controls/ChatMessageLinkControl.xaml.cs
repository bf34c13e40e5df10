/*
 * Code-behind for a WPF user control with no logic beyond loading its XAML layout.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace Norvatec.SaftyResearch.ExperimentController.Gui.Wpf.Views.Dialogs.Controls
{
    /// <summary>
    /// Logika interakcji dla klasy ChatMessageLinkControl.xaml
    /// </summary>
    public partial class ChatMessageLinkControl : UserControl
    {
        public ChatMessageLinkControl()
        {
            // Loads the XAML markup; until it runs, the control has no content and its named
            // elements are unset.
            InitializeComponent();
        }
    }
}
