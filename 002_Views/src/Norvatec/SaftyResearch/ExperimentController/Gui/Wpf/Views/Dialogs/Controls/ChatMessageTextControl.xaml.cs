/*
 * Code-behind for a WPF user control that only loads the layout described in its XAML.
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
    /// Logika interakcji dla klasy ChatMessageTextControl.xaml
    /// </summary>
    public partial class ChatMessageTextControl : UserControl
    {
        public ChatMessageTextControl()
        {
            // Builds the control from its XAML; later setup that uses named elements must run
            // after this call.
            InitializeComponent();
        }
    }
}
