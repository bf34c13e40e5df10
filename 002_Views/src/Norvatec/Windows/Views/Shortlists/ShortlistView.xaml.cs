/*
 * Opens the grid's selected rows through ShortlistActions when the user double-clicks the grid.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Norvatec.Windows.Views.Shortlists
{
    public partial class ShortlistView : UserControl
    {
        public ShortlistView()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent, because that call assigns the DataGrid field.
            DataGrid.MouseDoubleClick += DataGrid_MouseDoubleClick;
        }

        private void DataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // With no selection, a double-click opens nothing.
            if (DataGrid.SelectedItems == null || DataGrid.SelectedItems.Count == 0) return;

            ShortlistActions.OpenItems(sender, ShortlistActions.GetSelectedItems(DataGrid.SelectedItems));
        }
    }
}
