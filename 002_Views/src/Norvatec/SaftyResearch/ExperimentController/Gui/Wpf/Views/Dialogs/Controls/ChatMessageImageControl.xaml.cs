/*
 * Code-behind for a WPF user control; all of its content comes from the paired XAML, and the class
 * adds no behaviour.
 */
using Norvatec.SaftyResearch.ExperimentController.Gui.Wpf.ViewModels;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace Norvatec.SaftyResearch.ExperimentController.Gui.Wpf.Views.Dialogs.Controls
{
    /// <summary>
    /// Logika interakcji dla klasy ChatMessageImageControl.xaml
    /// </summary>
    public partial class ChatMessageImageControl : UserControl
    {
        public ChatMessageImageControl()
        {
            // Builds the visual tree from the XAML. Any code added to this constructor that
            // touches named elements must come after this call.
            InitializeComponent();
        }
    }
}
