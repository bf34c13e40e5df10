/*
 * An empty user control whose markup holds a single named grid; the constructor only loads that
 * markup.
 */
using System.Windows;
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;

namespace Dialogs
{
    /// <summary>
    /// Interaction logic for EditorTab.xaml
    /// </summary>
    internal sealed partial class EditorTab : UserControl
    {
        public EditorTab()
        {
            InitializeComponent();
        }
    }
}
