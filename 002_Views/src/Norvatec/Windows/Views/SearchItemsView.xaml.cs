/*
 * Code-behind with no logic beyond loading the XAML-defined visual tree.
 */
using System.Windows.Controls;

namespace Norvatec.Windows.Views
{
    public partial class SearchItemsView : UserControl
    {
        public SearchItemsView()
        {
            InitializeComponent();
        }
    }
}
