using System.Linq;
using System.Windows;

namespace Norvatec.Views.Teams
{
    /// <summary>
    /// The editor's grid of game objects, under the name the staff view's markup gives it; it can
    /// leave some of its columns out of sight.
    /// </summary>
    public class StaffListView : global::Views.SettingsDataGrid
    {
        private string hiddenColumns;

        /// <summary>
        /// The columns not shown, by the property each sorts on, separated by commas; every other
        /// column is shown.
        /// </summary>
        public string HiddenColumns
        {
            get => hiddenColumns;
            set
            {
                hiddenColumns = value;
                string[] names = (value ?? string.Empty).Split(',');
                foreach (var column in Columns)
                {
                    column.Visibility = names.Contains(column.SortMemberPath) ? Visibility.Collapsed : Visibility.Visible;
                }
            }
        }
    }
}
