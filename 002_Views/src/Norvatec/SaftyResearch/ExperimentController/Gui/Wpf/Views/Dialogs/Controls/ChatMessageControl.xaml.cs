/*
 * Code-behind for a WPF user control whose layout and bindings live entirely in its XAML; it adds
 * no logic of its own.
 */
using Norvatec.SaftyResearch.ExperimentController.Gui.Wpf.ViewModels;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace Norvatec.SaftyResearch.ExperimentController.Gui.Wpf.Views.Dialogs.Controls
{
    /// <summary>
    /// Logika interakcji dla klasy ChatMessageControl.xaml
    /// </summary>
    public partial class ChatMessageControl : UserControl
    {
        public ChatMessageControl()
        {
            // Loads the XAML markup into this instance; named elements from that markup are null
            // until this call has run, so later constructor code must follow it.
            InitializeComponent();
        }
    }
}
