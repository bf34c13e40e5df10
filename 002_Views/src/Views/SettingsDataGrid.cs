/*
 * Extends the WPF DataGrid so that its columns, read-only state and sort order come from stored
 * column settings rather than auto-generation, and it writes user changes back. Settings arrive
 * either as a key, looked up through Act.Instance.Settings, or as a ColumnsSettings object. Both
 * setters rebuild the columns with UpdateColumns and then restore the sort with UpdateSort.
 * Reordering a column or clicking a header to sort saves the new layout or sort under the same key
 * and calls Act.Instance.Save. The stored sort is reapplied whenever ItemsSource changes, and the
 * selection is mirrored into SelectedItemsList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Norvatec.Framework;
using Norvatec.Framework.Settings;
using Norvatec.Framework.Utils;
using Norvatec.Windows.Converters;

namespace Views;

public class SettingsDataGrid : DataGrid
{
    /// <summary>
    /// Column settings that UpdateColumns turns into columns; null is treated as an empty list and
    /// also makes the grid read-only.
    /// </summary>
    private IEnumerable<ColumnSetting>? _columnSettings;

    /// <summary>
    /// Its change callback forwards to the CLR setter, because XAML and bindings set the value
    /// through SetValue and bypass the wrapper that loads the settings.
    /// </summary>
    public static readonly DependencyProperty ColumnsSettingsKeyProperty = DependencyProperty.Register(
        nameof(ColumnsSettingsKey),
        typeof(string),
        typeof(SettingsDataGrid),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure,
            ColumnsSettingsKeyChanged));

    public static readonly DependencyProperty ColumnsSettingsProperty = DependencyProperty.Register(
        nameof(ColumnsSettings),
        typeof(ColumnsSettings),
        typeof(SettingsDataGrid),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure,
            ColumnsSettingsChanged));

    /// <summary>
    /// Not two-way by default, so a binding that should receive the selection needs an explicit
    /// mode such as OneWayToSource or TwoWay.
    /// </summary>
    public static readonly DependencyProperty SelectedItemsListProperty = DependencyProperty.Register(
        nameof(SelectedItemsList),
        typeof(IList),
        typeof(SettingsDataGrid),
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Journal)
        { BindsTwoWayByDefault = false, Inherits = false, AffectsMeasure = false, AffectsRender = false, AffectsArrange = false }
    );

    private static readonly HashSet<string> KnownColumnNames = new HashSet<string>
    {
        StringTable.Get(46277),
        StringTable.Get(46257),
        StringTable.Get(46263),
        StringTable.Get(46271),
        StringTable.Get(46244),
        StringTable.Get(46250),
        StringTable.Get(46226),
        StringTable.Get(46194),
        StringTable.Get(46187),
        StringTable.Get(46153),
        StringTable.Get(46132),
        StringTable.Get(46121),
        StringTable.Get(46106),
        StringTable.Get(46579),
        StringTable.Get(46560),
        StringTable.Get(46571)
    };

    public SettingsDataGrid()
    {
        // Turned off so that only columns built from settings appear.
        AutoGenerateColumns = false;
        Sorting += ColumnsSortingHandler;
        ColumnReordered += ColumnReorderedHandler;
        SelectionChanged += SelectionChangedHandler;

        // The constructor builds no columns from these entries, and the key or settings setter
        // replaces them.
        _columnSettings = new List<ColumnSetting>
        {
            new ColumnSetting("Show All", false, ColumnConverter.None),
            new ColumnSetting("Hide", false, ColumnConverter.None)
        };
    }

    /// <summary>
    /// Gets or sets the selected items.
    /// </summary>
    public IList SelectedItemsList
    {
        get { return (IList)GetValue(SelectedItemsListProperty); }
        set { SetValue(SelectedItemsListProperty, value); }
    }

    public string? ColumnsSettingsKey
    {
        get { return (string)GetValue(ColumnsSettingsKeyProperty); }
        set
        {
            SetValue(ColumnsSettingsKeyProperty, value);
            // When no settings are saved for the key, the field becomes null, which leaves the
            // grid with no columns and read-only.
            var settings = Act.Instance.Settings.GetColumnsSettings(value);

            _columnSettings = settings != null ? settings.Columns : null;
            // Read-only unless at least one setting is editable; for example, settings with
            // IsEditable false and true give IsReadOnly false.
            IsReadOnly = _columnSettings == null || !_columnSettings.Any(setting => setting.IsEditable);

            // Columns are rebuilt first because UpdateSort sets SortDirection on columns it finds
            // by SortMemberPath.
            UpdateColumns();
            UpdateSort();
            // Once this is true, ColumnsSettingsKeyChanged stops forwarding, so later key changes
            // made through SetValue or a binding do not reload the columns.
            ColumnsApplied = true;
        }
    }

    /// <summary>
    /// Gets or sets the settings of the columns.
    /// </summary>
    public ColumnsSettings? ColumnsSettings
    {
        get { return (ColumnsSettings)GetValue(ColumnsSettingsProperty); }
        set
        {
            SetValue(ColumnsSettingsProperty, value);
            // Uses the given object directly, but UpdateSort still reads the sort by
            // ColumnsSettingsKey, so no sort is restored without a key.
            _columnSettings = value != null ? value.Columns : null;
            IsReadOnly = _columnSettings == null || !_columnSettings.Any(setting => setting.IsEditable);

            UpdateColumns();
            UpdateSort();
            ColumnsApplied = true;
        }
    }

    public ContextMenu? HeaderMenu
    {
        get { return ContextMenu; }
        set
        {
            var hasContextMenu = value != null;
            ContextMenu = value;

            if (hasContextMenu)
            {
                ControlsUtil.TrySetDefaultContextMenu(ContextMenu, this);
            }
        }
    }

    private bool ColumnsApplied { get; set; }

    protected override void OnItemsSourceChanged(IEnumerable? oldValue, IEnumerable? newValue)
    {
        // ItemsSource already holds the new value here, so the stored sort is applied to the new
        // collection.
        UpdateSort();

        base.OnItemsSourceChanged(oldValue, newValue);
    }

    /// <summary>
    /// Handle a selection changed event.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Selection changed event data.</param>
    private void SelectionChangedHandler(object sender, SelectionChangedEventArgs e)
    {
        // When SelectedItems is the same object as the stored value, the dependency property sees
        // no change and raises no notification.
        SelectedItemsList = SelectedItems;
    }

    private static void ColumnsSettingsKeyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var dataGrid = d as SettingsDataGrid;
        // The ColumnsApplied check limits this forwarding to the first application; e.NewValue !=
        // e.OldValue compares references.
        if (dataGrid != null && e.NewValue != e.OldValue && !dataGrid.ColumnsApplied)
        {
            dataGrid.ColumnsSettingsKey = e.NewValue as string;
        }
    }

    private static void ColumnsSettingsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var dataGrid = d as SettingsDataGrid;
        // Null values are ignored here, so a binding that turns null leaves the current columns in
        // place, while setting null through the CLR setter clears them.
        if (dataGrid != null && e.NewValue != e.OldValue && e.NewValue != null)
        {
            // Calling the setter with the value already stored raises no further change, so this
            // does not recurse.
            dataGrid.ColumnsSettings = e.NewValue as ColumnsSettings;
        }
    }

    /// <summary>
    /// Save the column order for the current grid's configuration.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event argument.</param>
    private void ColumnReorderedHandler(object? sender, DataGridColumnEventArgs e)
    {
        // Without a key there is nowhere to store the layout, so the reorder is not saved.
        if (String.IsNullOrEmpty(ColumnsSettingsKey))
        {
            return;
        }

        var settings = Act.Instance.Settings.GetColumnsSettings(ColumnsSettingsKey);

        // Builds the new list in display order; for example, after the third column is dragged to
        // the front, its setting becomes the first entry.
        var columnSettings = Columns
            .OrderBy(column => column.DisplayIndex)
            .Select(
                column =>
                {
                    var path = TryGetColumnPath(column);
                    // Reuses the stored setting for the same path, keeping its converter, header
                    // and format; otherwise a new setting takes its editability from the column.
                    var columnSetting = settings?.Columns?.FirstOrDefault(
                        setting => String.Equals(setting.PropertyPath, path, (StringComparison)ArrayTable.GetInt(12)));

                    return columnSetting ?? new ColumnSetting(path, !column.IsReadOnly, ColumnConverter.None);
                })
            .ToList();

        // The whole list replaces the stored columns under this key and is saved immediately.
        Act.Instance.Settings.SetColumnsSettings(ColumnsSettingsKey, columnSettings);
        Act.Instance.Save();
    }

    /// <summary>
    /// Update the columns.
    /// </summary>
    private void UpdateColumns()
    {
        // Rebuilds from scratch, so any columns added elsewhere are removed.
        Columns.Clear();

        // _columnSettings may be null here. The key setter leaves it null when no saved
        // settings exist for the key, and it is then treated as an empty list.
        foreach (var columnSetting in _columnSettings ?? Enumerable.Empty<ColumnSetting>())
        {
            var isReadOnly = !columnSetting.IsEditable;
            DataGridColumn column;

            // Paths containing this marker get a template column that uses an application-wide
            // DataTemplate. FindResource throws if the resource is missing. The column has no
            // Binding, so TryGetColumnPath falls back to its SortMemberPath.
            if (columnSetting.PropertyPath.Contains(StringTable.Get(43443)))
            {
                var templateColumn = new DataGridTemplateColumn();
                templateColumn.Header = GetColumnDescription(columnSetting);
                templateColumn.CellTemplate = Application.Current.FindResource(StringTable.Get(43401)) as DataTemplate;
                templateColumn.SortMemberPath = columnSetting.PropertyPath;
                column = templateColumn;
            }
            else
            {
                var textColumn = new DataGridTextColumn { Header = GetColumnDescription(columnSetting) };
                var binding = new Binding(columnSetting.PropertyPath);
                binding.UpdateSourceTrigger = (UpdateSourceTrigger)ArrayTable.GetInt(4);
                // A null converter leaves values unconverted.
                binding.Converter = GetColumnConvertor(columnSetting);
                binding.StringFormat = columnSetting.StringFormat;
                textColumn.Binding = binding;
                // Nested paths containing a dot get their sort member path from GetSortingColumn
                // instead of from the binding path.
                textColumn.SortMemberPath = GetSortingColumn(columnSetting.PropertyPath);
                column = textColumn;
            }

            // Per-column editability; while the grid's IsReadOnly is true, every column stays
            // read-only regardless.
            column.IsReadOnly = isReadOnly;
            Columns.Add(column);
        }
    }

    /// <summary>
    /// Get the value converter of a column.
    /// </summary>
    /// <param name="column">Column setting.</param>
    /// <returns>The converter, or null.</returns>
    private static IValueConverter? GetColumnConvertor(ColumnSetting column)
    {
        // Only BooleanToYesNo and Date map to converters; every other type, including None,
        // returns null.
        if (column.Type == ColumnConverter.BooleanToYesNo)
        {
            return BooleanToYesNoConverter.Instance;
        }
        if (column.Type == ColumnConverter.Date)
        {
            return DateConverter.Instance;
        }
        return null;
    }

    /// <summary>
    /// Get the sort member path of a column.
    /// </summary>
    /// <param name="description">Column binding path.</param>
    /// <returns>Sort member path.</returns>
    private static string GetSortingColumn(string description)
    {
        var newDescription = description;
        // Every path containing a dot maps to the same sort member path from the string table;
        // other paths sort by themselves.
        if (description.Contains("."))
        {
            newDescription = StringTable.Get(41156);
        }
        return newDescription;
    }

    /// <summary>
    /// Get the column name.
    /// </summary>
    /// <param name="a">Column setting.</param>
    /// <returns>Column name.</returns>
    private static string? GetColumnDescription(ColumnSetting a)
    {
        // An explicit column name takes precedence: its Plural.Lingo result is used, or the name
        // itself when that result is null.
        if (!String.IsNullOrEmpty(a.Column))
        {
            var name = Plural.Lingo(a.Column);
            if (name == null)
            {
                name = a.Column;
            }

            return name;
        }

        var path = a.PropertyPath;
        var firstSeparator = (char)ArrayTable.GetInt(57);
        var secondSeparator = (char)ArrayTable.GetInt(85);
        var replacement = (char)ArrayTable.GetInt(83);

        // The first separator is checked before the second, so a path containing both is handled
        // only here. Lookups run in this order: the whole path with separators replaced, then the
        // last segment, then the overload that takes the path as a fallback.
        if (path.Contains(firstSeparator))
        {
            var text = Plural.Lingo(StringTable.Get(41082) + path.Replace(firstSeparator, replacement) + StringTable.Get(41434), true);
            if (!String.IsNullOrEmpty(text))
            {
                return text;
            }

            // Takes the text after the final separator; a path with segments X and Y gives Y.
            var last = path.Split(firstSeparator).Last();
            text = Plural.Lingo(StringTable.Get(41307) + last + StringTable.Get(41255), true);
            return String.IsNullOrEmpty(text)
                ? Plural.Lingo(StringTable.Get(41234) + last + StringTable.Get(41255), path)
                : text;
        }

        // Same three-step lookup as above, for the second separator.
        if (path.Contains(secondSeparator))
        {
            var text = Plural.Lingo(StringTable.Get(41082) + path.Replace(secondSeparator, replacement) + StringTable.Get(41434), true);
            if (!String.IsNullOrEmpty(text))
            {
                return text;
            }

            var last = path.Split(secondSeparator).Last();
            text = Plural.Lingo(StringTable.Get(41307) + last + StringTable.Get(41255), true);
            return String.IsNullOrEmpty(text)
                ? Plural.Lingo(StringTable.Get(41234) + last + StringTable.Get(41255), path)
                : text;
        }

        // For paths without either separator, the first lookup is accepted only if it is not
        // whitespace. The fallback lookup is repeated if it returned empty.
        var description = Plural.Lingo(StringTable.Get(41307) + path + StringTable.Get(41255), true);
        if (String.IsNullOrWhiteSpace(description))
        {
            description = Plural.Lingo(StringTable.Get(41234) + path + StringTable.Get(41255), path);
        }
        return String.IsNullOrEmpty(description)
            ? Plural.Lingo(StringTable.Get(41234) + path + StringTable.Get(41255), path)
            : description;
    }

    /// <summary>
    /// Save the sorts for the current grid's configuration.
    /// </summary>
    /// <param name="sender">Event sender.</param>
    /// <param name="e">Event arg.</param>
    private void ColumnsSortingHandler(object sender, DataGridSortingEventArgs e)
    {
        if (String.IsNullOrEmpty(ColumnsSettingsKey))
        {
            return;
        }

        // Sorting is raised before the grid applies its default sort, which turns Ascending into
        // Descending and anything else into Ascending. This therefore records the direction the
        // column is about to get; for example, an unsorted column (null) is saved as ascending.
        var sortDirection = e.Column.SortDirection;
        var isAscending = sortDirection != ListSortDirection.Ascending;

        // Only the clicked column is saved, replacing any earlier multi-column sort stored for
        // this key.
        var columnSorted = new List<SortColumn>
        {
            new SortColumn { Column = e.Column.SortMemberPath, IsAscending = isAscending }
        };

        Act.Instance.Settings.SetSortColumns(ColumnsSettingsKey, columnSorted);
        Act.Instance.Save();
    }

    /// <summary>
    /// Get the column's binding path.
    /// </summary>
    /// <param name="column">A data grid column.</param>
    /// <returns>The binding path, or the sort member path.</returns>
    private static string? TryGetColumnPath(DataGridColumn column)
    {
        // Starts non-null, so a column that is not bound goes straight to the SortMemberPath
        // fallback; the result can still be null if the binding path and the sort path are both
        // null.
        string? name = String.Empty;
        var column2 = column as DataGridBoundColumn;

        if (column2 != null)
        {
            var binding = column2.Binding as Binding;
            if (binding != null)
            {
                name = binding.Path != null ? binding.Path.Path : null;
            }
        }

        if (String.IsNullOrWhiteSpace(name))
        {
            name = column.SortMemberPath;
        }
        return name;
    }

    /// <summary>
    /// Update column sorting.
    /// </summary>
    private void UpdateSort()
    {
        try
        {
            if (String.IsNullOrEmpty(ColumnsSettingsKey))
            {
                return;
            }

            // The sort always comes from the stored settings for the key, even when
            // ColumnsSettings was set directly.
            var config = Act.Instance.Settings.GetColumnsSettings(ColumnsSettingsKey);

            if (config != null && config.SortColumns != null)
            {
                // Only a CollectionView source can take SortDescriptions; other sources are left
                // unsorted.
                if (ItemsSource != null && ItemsSource is CollectionView itemSourceCollection)
                {
                    SortDescriptionCollection sortDescriptionCollection = new SortDescriptionCollection();

                    foreach (var sortColumn in config.SortColumns)
                    {
                        var direction = sortColumn.IsAscending ? ListSortDirection.Ascending : ListSortDirection.Descending;
                        sortDescriptionCollection.Add(new SortDescription(sortColumn.Column, direction));

                        var originalColumn =
                            Columns.FirstOrDefault(s => s.SortMemberPath == sortColumn.Column);
                        if (originalColumn != null)
                        {
                            // Sets the header's sort arrow; a stored sort whose path matches no
                            // column still sorts the view.
                            originalColumn.SortDirection = direction;
                        }
                    }

                    // Replacing SortDescriptions refreshes the view, so the replacement is skipped
                    // when the stored sort is already in place.
                    if (!SortDescriptionCollectionsAreEqual(itemSourceCollection.SortDescriptions,
                            sortDescriptionCollection))
                    {
                        itemSourceCollection.SortDescriptions.Clear();

                        foreach (var sort in sortDescriptionCollection)
                        {
                            itemSourceCollection.SortDescriptions.Add(sort);
                        }
                    }
                }
            }
        }
        catch (Exception exception)
        {
            // Any failure while restoring the sort is logged and not rethrown.
            Fmrte.App.Framework.Logger.LogError(exception);
        }
    }

    /// <summary>
    /// Check the sorting collections.
    /// </summary>
    /// <param name="a">Sorting collection.</param>
    /// <param name="b">Sorting collection.</param>
    /// <returns>Whether the sorting collections are the same.</returns>
    private static bool SortDescriptionCollectionsAreEqual(SortDescriptionCollection a, SortDescriptionCollection b)
    {
        if (a == null && b != null || a != null && b == null)
        {
            return false;
        }

        // The comparison is order-sensitive: [Name ascending, Date descending] and [Date
        // descending, Name ascending] count as different.
        if (a!.Count != b!.Count)
        {
            return false;
        }

        for (int i = 0; i < a.Count; i++)
        {
            var first = a[i];
            var second = b[i];

            var equal = first.PropertyName == second.PropertyName && first.Direction == second.Direction;

            if (!equal)
            {
                return false;
            }
        }

        return true;
    }
}
