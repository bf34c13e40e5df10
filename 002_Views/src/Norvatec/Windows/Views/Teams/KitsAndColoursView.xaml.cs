/*
 * User control whose construction simply loads the layout declared in its XAML.
 */
using System.Windows.Controls;

namespace Norvatec.Windows.Views.Teams
{
    public partial class KitsAndColoursView : UserControl
    {
        public KitsAndColoursView()
        {
            InitializeComponent();
        }
    }
}
