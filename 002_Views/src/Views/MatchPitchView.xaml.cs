/*
 * Code-behind whose constructor only loads the pitch view's XAML layout.
 */
using System.Windows.Controls;

namespace Views
{
    internal partial class MatchPitchView : UserControl
    {
        public MatchPitchView()
        {
            InitializeComponent();
        }
    }
}
