using System.Windows.Controls;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// A page of the About tab.
    /// </summary>
    internal partial class editor_information : UserControl
    {
        public editor_information()
        {
            InitializeComponent();
        }
    }
}
