using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Views
{
    /// <summary>
    /// Interaction logic for TacticsBarsPanel.xaml
    /// </summary>
    public partial class TacticsBarsPanel : global::System.Windows.Controls.UserControl
    {
        /// <summary>
        /// TacticsBarsPanel Constructor
        /// </summary>
        public TacticsBarsPanel()
        {
            // Creates the eight internal progress bar fields, so code in the same assembly can set
            // their values only after construction.
            this.InitializeComponent();
        }
    }
}
