using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Norvatec.Framework.Settings;
using Norvatec.Framework.Utils;
using Views;

namespace Norvatec.Windows.Controls
{
    public partial class FmrteDataGrid
    {
        private static void ColumnsSettingsPropertyPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            // As with the key, the value goes through the CLR setter, which builds the columns.
            if (source is FmrteDataGrid grid && e.NewValue != e.OldValue && e.NewValue != null)
            {
                grid.ColumnsSettings = e.NewValue as ColumnsSettings;
            }
        }

        /// <summary>
        /// Sorts the items as the grid's saved layout says, and marks the sorted columns.
        /// </summary>
        private void ApplySorting()
        {
            if (string.IsNullOrWhiteSpace(ColumnsSettingsKey) || !(ItemsSource is ICollectionView view))
            {
                return;
            }

            var sortColumns = Act.Instance.Settings.GetColumnsSettings(ColumnsSettingsKey)?.SortColumns;
            if (sortColumns == null)
            {
                return;
            }

            view.SortDescriptions.Clear();
            foreach (var sortColumn in sortColumns)
            {
                var direction = sortColumn.IsAscending ? ListSortDirection.Ascending : ListSortDirection.Descending;
                view.SortDescriptions.Add(new SortDescription(sortColumn.Column, direction));
                var column = Columns.FirstOrDefault(c => c.SortMemberPath == sortColumn.Column);
                if (column != null)
                {
                    column.SortDirection = direction;
                }
            }
        }

        /// <summary>
        /// Money and quantity columns show whole numbers with group separators.
        /// </summary>
        private static string CellStringFormat(string name) => NumericColumnNames.Any(name.Contains) ? "N0" : null;
    }

    internal static class LocalizationHelper
    {
        /// <summary>
        /// The UI text under the key; when the resources lack it, the key if asked for, else empty.
        /// </summary>
        public static string GetString(string key, bool keyWhenMissing) => Plural.Lingo(key, !keyWhenMissing);

        public static string GetString(string key, string fallback) => Plural.Lingo(key, fallback);
    }
}
