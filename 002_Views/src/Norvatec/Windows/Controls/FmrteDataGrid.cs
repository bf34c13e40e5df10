/*
 * A WPF DataGrid that builds its columns from a list of column settings and writes the user's
 * column order and sort choice back to the application settings. The list comes either from a
 * settings key, looked up through Act.Instance.Settings, or from a ColumnsSettings object assigned
 * directly. Either setter replaces the list, makes the whole grid read-only if any column is not
 * editable, rebuilds the columns, calls ApplySorting and marks the columns as initialized. Reorder
 * and sort events persist changes only when a key is set, and each selection change is mirrored
 * into a bindable list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Norvatec.Framework.Settings;
using Views;

namespace Norvatec.Windows.Controls
{
    public partial class FmrteDataGrid : DataGrid
    {
        /// <summary>
        /// The settings that InitColumns turns into columns, in order; null yields an empty grid.
        /// The constructor seeds it with a read-only DateTime column and an editable column with an
        /// empty path, which becomes a template column.
        /// </summary>
        private IEnumerable<ColumnSetting> _columnsSettingsList;

        /// <summary>
        /// Bindings and XAML set dependency properties through SetValue without calling the CLR
        /// setter, so the change callback is what routes a bound key into the setter's loading
        /// logic.
        /// </summary>
        public static readonly DependencyProperty ColumnsSettingsKeyProperty =
            DependencyProperty.Register(nameof(ColumnsSettingsKey), typeof(string), typeof(FmrteDataGrid),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None,
                                                                      ColumnsSettingsKeyPropertyChanged));

        public static readonly DependencyProperty ColumnsSettingsProperty =
            DependencyProperty.Register(nameof(ColumnsSettings), typeof(ColumnsSettings), typeof(FmrteDataGrid),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None,
                                                                      ColumnsSettingsPropertyPropertyChanged));

        /// <summary>
        ///     Bindable wrapper for <see cref="DataGrid.SelectedItems" />.
        ///     The selection is unidirectional: The selected items are copied from the readonly SelectedItems into
        ///     this SelectedItemsList, but not the other way round.
        /// </summary>
        public IList SelectedItemsList
        {
            get { return (IList)GetValue(SelectedItemsListProperty); }
            set { SetValue(SelectedItemsListProperty, value); }
        }

        public static readonly DependencyProperty SelectedItemsListProperty =
            DependencyProperty.Register(nameof(SelectedItemsList), typeof(IList), typeof(FmrteDataGrid),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None));

        /// <summary>
        /// Matched as case-sensitive substrings of a column's PropertyPath in ColumnName, so
        /// "Unit_Price" counts because it contains "Price".
        /// </summary>
        private static readonly HashSet<string> NumericColumnNames = new HashSet<string>
            {
                "Price",
                "Cost",
                "Inventory On Order",
                "Weight",
                "Inventory Quantity",
                "Paid",
                "Adjust Inv",
                "Value"
            };
        /// <summary>
        ///     Gets or sets the key that refers to the logical descriptors for the columns in this <see cref="FmrteDataGrid" />.
        ///     Column settings will be loaded from the active column settings list,
        ///     and saved to that same list as they are changed by the user.
        ///     The type of column is automatically discovered from descriptors.
        /// </summary>
        public string ColumnsSettingsKey
        {
            get => (string) GetValue(ColumnsSettingsKeyProperty);
            set
            {
                SetValue(ColumnsSettingsKeyProperty, value);
                // An unknown key gives a null settings object, which leaves the list null, so
                // InitColumns clears the grid and adds nothing.
                var columnsSettings = Act.Instance.Settings.GetColumnsSettings(value);
                _columnsSettingsList = columnsSettings?.Columns;
                // The `== true` turns a null list into false, so the grid is read-only only when
                // at least one setting is non-editable.
                IsReadOnly = _columnsSettingsList?.Any(c => !c.IsEditable) == true;
                InitColumns();
                ApplySorting();
                // Once this is set, the key change callback stops calling this setter again.
                ColumnsWereInitialized = true;
            }
        }

        /// <summary>
        ///     Gets or sets the logical descriptors for the columns in this <see cref="FmrteDataGrid" />.
        ///     The type of column is automatically discovered from descriptors.
        /// </summary>
        public ColumnsSettings ColumnsSettings
        {
            get => (ColumnsSettings) GetValue(ColumnsSettingsProperty);
            set
            {
                SetValue(ColumnsSettingsProperty, value);
                _columnsSettingsList = value?.Columns;
                IsReadOnly = _columnsSettingsList?.Any(c => !c.IsEditable) == true;
                InitColumns();
                ApplySorting();
                ColumnsWereInitialized = true;
            }
        }

        /// <summary>
        ///     Gets the grid's context menu.
        /// </summary>
        public ContextMenu GridContextMenu => ContextMenu;

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);
            // A new items source gets the sorting applied again, since the columns may have been
            // built before any items arrived.
            ApplySorting();
        }

        /// <summary>
        ///     Constructs a <see cref="FmrteDataGrid" />.
        /// </summary>
        public FmrteDataGrid()
        {
            (AutoGenerateColumns, _columnsSettingsList) = (false, new List<ColumnSetting>
            {
                new ColumnSetting(nameof(DateTime), false, ColumnConverter.None),
                new ColumnSetting("", true, ColumnConverter.None)
            });

            // These handlers persist user changes and mirror the selection; none of them is ever
            // detached.
            Sorting += DataGrid_Sorting;
            ColumnReordered += DataGrid_ColumnReordered;
            SelectionChanged += FmrteDataGrid_SelectionChanged;
        }

        /// <summary>
        /// Wraps the selection of the grid, since the DataGrid's SelectedItems is readonly.
        /// </summary>
        private void FmrteDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Assigns the grid's SelectedItems collection on every selection change.
            SelectedItemsList = SelectedItems;
        }

        private static void ColumnsSettingsKeyPropertyChanged(DependencyObject source,
                                                              DependencyPropertyChangedEventArgs e)
        {
            // Only the first change before initialization runs the setter; after either setter has
            // run, later key changes store the value but no longer rebuild columns. The setter's
            // own SetValue call stores the same value, so this callback does not call the setter
            // again.
            if (source is FmrteDataGrid grid && e.NewValue != e.OldValue &&
                !grid.ColumnsWereInitialized)
            {
                grid.ColumnsSettingsKey = e.NewValue as string;
            }
        }

        private void DataGrid_ColumnReordered(object sender, DataGridColumnEventArgs e)
        {
            // Without a key there is nowhere to save, so reordering only affects the grid on
            // screen.
            if (string.IsNullOrWhiteSpace(ColumnsSettingsKey)) return;
            var columnsSettings = Act.Instance.Settings.GetColumnsSettings(ColumnsSettingsKey);
            // Rebuilds the settings in the new display order, matching each header to an existing
            // setting by PropertyPath while ignoring case. A header with no match gets a new
            // editable or read-only setting based on the column.
            var newColumns = Columns.OrderBy(column => column.DisplayIndex).Select(column =>
            {
                string header = column.Header as string;
                var settings = columnsSettings?.Columns?.FirstOrDefault(setting => setting.PropertyPath.Equals(header, StringComparison.OrdinalIgnoreCase));
                return settings ?? new ColumnSetting(header, column.IsReadOnly != true, ColumnConverter.None);
            }).ToList();

            // The whole column list for the key is replaced, then saved right away.
            Act.Instance.Settings.SetColumnsSettings(ColumnsSettingsKey, newColumns);
            Act.Instance.Save();
        }

        private bool ColumnsWereInitialized { get; set; }
        private void InitColumns()
        {
            // Clearing first lets repeated assignments replace the columns rather than append to
            // them.
            Columns.Clear();
            if (_columnsSettingsList == null) return;
            foreach (var settings in _columnsSettingsList)
            {
                var readOnly = !settings.IsEditable;

                DataGridColumn column;
                // An empty PropertyPath marks the record column, shown with the application
                // resource template; TryFindResource gives null when the resource is absent.
                if (settings.PropertyPath.Equals(""))
                {
                    var templateColumn = new DataGridTemplateColumn
                    {
                        Header = ColumnName(settings),
                        CellTemplate = (DataTemplate) Application.Current.TryFindResource("FmrteDataTemplate.ActiveRecord"),
                        SortMemberPath = settings.PropertyPath
                    };
                    column = templateColumn;
                }
                else
                {
                    // Text columns bind to the property path and push edits to the source on every
                    // change, not only when focus is lost.
                    column = new DataGridTextColumn
                    {
                        Header = ColumnName(settings),
                        Binding = new Binding(settings.PropertyPath)
                        {
                            UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                            StringFormat = CellStringFormat(settings.PropertyPath)
                        },
                        SortMemberPath = SortingName(settings.PropertyPath)
                        };
                }

                // Editability is set per column in addition to the grid-wide IsReadOnly.
                column.IsReadOnly = readOnly;
                Columns.Add(column);
            }
        }

        /// <summary>
        /// For example, a column with PropertyPath "Weight" and header "Weight" gets the header
        /// "Weight$€$" under a culture whose currency symbol is "€".
        /// </summary>
        private string ColumnName(ColumnSetting column)
        {
            var name = column.PropertyPath;
            var headerString = ActualColumnName(column);
            if (NumericColumnNames.Any(x => name.Contains(x)))
                return string.Concat(headerString, "$", CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol, "$");

            return headerString;
        }

        private string SortingName(string bindingName)
        {
            // Both branches give back the binding path unchanged.
            if (bindingName.Equals("")) return "";

            return bindingName;
        }

        /// <summary>
        /// Resolves the header text of a column from its display name or its setting name.
        /// </summary>
        /// <returns>The converted name</returns>
        private string ActualColumnName(ColumnSetting column)
        {
            // A non-blank Column name always takes precedence over any localized lookup.
            if (!string.IsNullOrWhiteSpace(column?.Column)) return column.Column;
            // Lookups go from most to least specific. For "Inventory_Quantity" it tries "Inventory
            // Quantity", then "Quantity", and finally "Quantity" again with headerName as the
            // second argument. The concatenations with empty strings leave each key equal to the
            // name.
            var headerName = column.PropertyPath;
            string candidate;
            if (headerName.Contains("_"))
            {
                candidate = LocalizationHelper.GetString(string.Concat("", headerName.Replace('_', ' '), ""), false);
                if (!string.IsNullOrWhiteSpace(candidate)) return candidate;

                var lastPart = headerName.Split('_').Last();
                candidate = LocalizationHelper.GetString(string.Concat("", lastPart, ""), false);
                return string.IsNullOrWhiteSpace(candidate)
                    ? LocalizationHelper.GetString(string.Concat("", lastPart, ""), headerName)
                    : candidate;
            }

            // Space-separated paths try the reverse: "Adjust Inv" tries "Adjust_Inv", then "Inv".
            if (headerName.Contains(" "))
            {
                candidate = LocalizationHelper.GetString(string.Concat("", headerName.Replace(' ', '_'), ""), false);
                if (!string.IsNullOrWhiteSpace(candidate)) return candidate;

                var lastPart = headerName.Split(' ').Last();
                candidate = LocalizationHelper.GetString(string.Concat("", lastPart, ""), false);
                return string.IsNullOrWhiteSpace(candidate)
                    ? LocalizationHelper.GetString(string.Concat("", lastPart, ""), headerName)
                    : candidate;
            }

            // A path without separators is looked up as a whole, and repeated with headerName as
            // the second argument if the first result is empty or blank.
            candidate = LocalizationHelper.GetString(string.Concat("", headerName, ""), false);
            if (string.IsNullOrEmpty(candidate))
            {
                candidate = LocalizationHelper.GetString(string.Concat("", headerName, ""), headerName);
            }

            return string.IsNullOrWhiteSpace(candidate)
                ? LocalizationHelper.GetString(string.Concat("", headerName, ""), headerName)
                : candidate;
        }

        private void DataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(ColumnsSettingsKey))
            {
                // Sorting is raised before the grid toggles the column's direction, so the stored
                // direction is the one about to be applied. A column that is unsorted or
                // descending is saved as ascending, and an ascending one as descending.
                var ascending = e.Column.SortDirection != ListSortDirection.Ascending;
                var newSortColumn = new List<SortColumn>();
                // Only the clicked column is stored, replacing any previous sort column for this
                // key; the event is not marked handled, so the grid still sorts itself.
                newSortColumn.Add(new SortColumn() { Column = e.Column.SortMemberPath, IsAscending = ascending });

                Act.Instance.Settings.SetSortColumns(ColumnsSettingsKey, newSortColumn);
                Act.Instance.Save();
            }
        }
    }
}
