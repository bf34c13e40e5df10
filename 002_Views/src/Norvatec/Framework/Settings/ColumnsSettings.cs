using System.Collections.Generic;
using System.Linq;

namespace Norvatec.Framework.Settings
{
    /// <summary>
    /// How a grid column's value is shown.
    /// </summary>
    public enum ColumnConverter
    {
        None,
        BooleanToYesNo,
        Date
    }

    /// <summary>
    /// One column of a grid: the property it shows, whether it can be edited, and how.
    /// </summary>
    public sealed class ColumnSetting
    {
        public ColumnSetting()
        {
        }

        public ColumnSetting(string propertyPath, bool isEditable, ColumnConverter type)
        {
            PropertyPath = propertyPath;
            IsEditable = isEditable;
            Type = type;
        }

        public string PropertyPath { get; set; }

        public bool IsEditable { get; set; }

        public ColumnConverter Type { get; set; }

        public string StringFormat { get; set; }

        /// <summary>
        /// The key of the column's header text, where it is not the property's own.
        /// </summary>
        public string Column { get; set; }
    }

    public sealed class SortColumn
    {
        public string Column { get; set; }

        public bool IsAscending { get; set; }
    }

    /// <summary>
    /// A grid's layout: its columns in display order and its sort order.
    /// </summary>
    public sealed class ColumnsSettings
    {
        public List<ColumnSetting> Columns { get; set; }

        public List<SortColumn> SortColumns { get; set; }
    }

    /// <summary>
    /// The layouts of the user's grids, by grid key.
    /// </summary>
    public sealed class GridLayouts
    {
        public Dictionary<string, ColumnsSettings> Grids { get; set; } = new Dictionary<string, ColumnsSettings>();

        public ColumnsSettings GetColumnsSettings(string key) => key != null && Grids.TryGetValue(key, out ColumnsSettings settings) ? settings : null;

        public void SetColumnsSettings(string key, IEnumerable<ColumnSetting> columns) => Get(key).Columns = columns.ToList();

        public void SetSortColumns(string key, IEnumerable<SortColumn> sortColumns) => Get(key).SortColumns = sortColumns.ToList();

        private ColumnsSettings Get(string key)
        {
            if (!Grids.TryGetValue(key, out ColumnsSettings settings))
            {
                Grids[key] = settings = new ColumnsSettings();
            }
            return settings;
        }
    }
}
