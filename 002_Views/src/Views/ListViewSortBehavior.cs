/*
 * Attached properties make a ListView sort its items when a column header is clicked. Setting
 * IsSortEnabled on a ListView wires a header click handler. A click reads the clicked column's
 * DisplayMemberBinding path and picks a direction, flipping it when the same header is clicked
 * twice. It then sorts the items view and swaps header templates to show the direction. The last
 * header, direction and ListView sit in static fields, so every ListView using the behavior shares
 * one click history.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using FMRTE_GUI.Core.WPFListView;

namespace Views
{
    internal static partial class ListViewSortBehavior
    {
        /// <summary>
        /// When set on the ListView, ApplySort uses this comparer as the view's CustomSort instead
        /// of a SortDescription; the value must be a ListViewCustomComparer, or the cast throws and
        /// the click does not sort.
        /// </summary>
        public static DependencyProperty ComparerProperty =
            DependencyProperty.RegisterAttached(StringTable.Get(39999), typeof(IComparer), typeof(ListViewSortBehavior));

        public static DependencyProperty SortBindingProperty =
            DependencyProperty.RegisterAttached(StringTable.Get(39960), typeof(BindingBase), typeof(ListViewSortBehavior));

        /// <summary>
        /// Registered in the static constructor with a default of false and OnIsSortEnabledChanged
        /// as callback, so each change to true or false rewires the header click handler.
        /// </summary>
        public static readonly DependencyProperty IsSortEnabledProperty;

        /// <summary>
        /// Header and direction of the most recent sort; a click on the same header flips the
        /// direction, and a click on another header clears this header's template.
        /// </summary>
        private static GridViewColumnHeader _lastHeader;
        private static System.ComponentModel.ListSortDirection _lastDirection;
        /// <summary>
        /// Holds the last ListView whose IsSortEnabled changed or whose column header was clicked.
        /// ApplySort and the arrow template lookup use this ListView.
        /// </summary>
        private static ListView _listView;

        public static IComparer GetComparer(DependencyObject obj)
        {
            return (IComparer)obj.GetValue(ComparerProperty);
        }

        public static void SetComparer(DependencyObject obj, IComparer value)
        {
            obj.SetValue(ComparerProperty, value);
        }

        public static BindingBase GetSortBinding(DependencyObject obj)
        {
            return (BindingBase)obj.GetValue(SortBindingProperty);
        }

        public static void SetSortBinding(DependencyObject obj, BindingBase value)
        {
            obj.SetValue(SortBindingProperty, value);
        }

        public static bool GetIsSortEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsSortEnabledProperty);
        }

        static ListViewSortBehavior()
        {
            IsSortEnabledProperty = DependencyProperty.RegisterAttached(
                StringTable.Get(39946),
                typeof(bool),
                typeof(ListViewSortBehavior),
                new PropertyMetadata(false, OnIsSortEnabledChanged)
            );
        }

        public static void SetIsSortEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsSortEnabledProperty, value);
        }

        private static void OnIsSortEnabledChanged(
           DependencyObject obj,
           DependencyPropertyChangedEventArgs args
       )
        {
            // Only ListView targets are acted on; on other objects the property is stored but does
            // nothing.
            ListView listView = obj as ListView;

            if (
                listView == null
            )
                return;

            // To have the possibility to access ListView outside of
            // attached property function.
            _listView = listView;

            AttachHeaderClickHandler(listView, args);
        }

        /// <summary>
        /// Sorting on: a click on any of the list's column headers sorts by its column; off: the headers no
        /// longer sort.
        /// </summary>
        private static void AttachHeaderClickHandler(ListView listView, DependencyPropertyChangedEventArgs args)
        {
            // Removing first means repeated true values never register the handler twice, since
            // delegates to the same static method compare equal; removing an unregistered handler
            // does nothing.
            listView.RemoveHandler(GridViewColumnHeader.ClickEvent, new RoutedEventHandler(OnColumnHeaderClick));
            if ((bool)args.NewValue)
            {
                listView.AddHandler(GridViewColumnHeader.ClickEvent, new RoutedEventHandler(OnColumnHeaderClick));
            }
        }

        private static void OnColumnHeaderClick(
            object sender,
            System.Windows.RoutedEventArgs args
        )
        {
            // Clicks whose original source is not a column header are ignored.
            GridViewColumnHeader header = args.OriginalSource as GridViewColumnHeader;
            System.ComponentModel.ListSortDirection direction;
            string propertyPath;
            string error;
            string templateKey;
            System.ComponentModel.ListSortDirection shownDirection;

            if (
                header == null
            )
                return;

            // Walks up the visual tree so that _listView refers to the list owning the clicked
            // header rather than the last list whose IsSortEnabled changed.
            DependencyObject parent = header;
            while (parent != null && !(parent is ListView))
                parent = VisualTreeHelper.GetParent(parent);
            if (parent is ListView clickedListView)
                _listView = clickedListView;

            // Reference check: a second click on the same header turns Ascending into Descending
            // and Descending into Ascending, while the first click on any other header starts
            // Ascending.
            if (
                (object)header == (object)_lastHeader
            )
            {
                // Change direction of sort order
                direction = _lastDirection switch
                {
                    System.ComponentModel.ListSortDirection.Ascending => System.ComponentModel.ListSortDirection.Descending,
                    _ => System.ComponentModel.ListSortDirection.Ascending
                };
            }
            else
            {
                direction = System.ComponentModel.ListSortDirection.Ascending;
            }

            propertyPath = string.Empty;

            try
            {
                // Only a plain Binding yields a path; another BindingBase makes the cast throw,
                // which is caught and leaves the path empty, as does a column without
                // DisplayMemberBinding.
                Binding binding = (Binding)header.Column.DisplayMemberBinding;
                propertyPath = binding != null ? ((Binding)header.Column.DisplayMemberBinding).Path.Path : string.Empty;
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }

            // With no path the click changes nothing: no sort, no template swap, and _lastHeader
            // and _lastDirection stay as they were.
            if (
                propertyPath == string.Empty
            )
                return;

            ApplySort(propertyPath, direction);

            shownDirection = direction;
            templateKey = string.Empty;

            // The template key depends on the new direction, and the lookup searches the
            // ListView's resources; if nothing is found the clicked header keeps its current
            // template.
            if (shownDirection == System.ComponentModel.ListSortDirection.Ascending)
            {
                templateKey = StringTable.Get(11808);
            }
            else if (shownDirection == System.ComponentModel.ListSortDirection.Descending)
            {
                templateKey = StringTable.Get(20817);
            }

            DataTemplate template = _listView.TryFindResource(templateKey) as DataTemplate;
            // Clears the previous column's indicator so that only one header shows a direction; on
            // a repeat click the same header's template is replaced rather than cleared.
            if (_lastHeader != null && (object)_lastHeader != (object)header)
            {
                _lastHeader.Column.HeaderTemplate = null;
            }
            if (template != null)
            {
                header.Column.HeaderTemplate = template;
            }

            // Recorded even when no template was found, so the next click on this header still
            // flips direction.
            _lastHeader = header;
            _lastDirection = direction;
        }

        private static void ApplySort(string propertyName, System.ComponentModel.ListSortDirection direction)
        {
            ListCollectionView view;
            int start, end;
            double seconds;
            System.ComponentModel.SortDescription sortDescription;
            string error;

            // GetDefaultView returns null when ItemsSource is null, and the view is null when it is
            // not a ListCollectionView, so such a ListView exits here without sorting.
            view = CollectionViewSource.GetDefaultView(_listView.ItemsSource) as ListCollectionView;

            if (
                view == null
            )
                return;

            try
            {
                // A comparer of another IComparer type throws here and is caught below, leaving
                // the items unsorted.
                ListViewCustomComparer comparer = (ListViewCustomComparer)GetComparer(_listView);

                if (
                    comparer != null
                )
                {
                    // TickCount counts milliseconds, so start 1000 and end 1250 print 0.25;
                    // Debug.Print only runs in builds with DEBUG defined.
                    start = Environment.TickCount;

                    // The comparer is told the property and direction before it becomes the view's
                    // CustomSort, and Refresh then reorders the items with it.
                    comparer.SortBy(propertyName, direction);
                    view.CustomSort = comparer;
                    _listView.Items.Refresh();

                    end = Environment.TickCount;
                    seconds = (end - start) / 1000.0;
                    Debug.Print(string.Concat(seconds.ToString(), StringTable.Get(40134)));
                }
                else
                {
                    start = Environment.TickCount;

                    sortDescription = new System.ComponentModel.SortDescription(propertyName, direction);

                    // Clearing first makes the clicked column the only sort key; without it,
                    // earlier columns would stay ahead of it in the sort order.
                    _listView.Items.SortDescriptions.Clear();
                    _listView.Items.SortDescriptions.Add(sortDescription);
                    _listView.Items.Refresh();

                    end = Environment.TickCount;
                    seconds = (end - start) / 1000.0;
                    Debug.Print(string.Concat(seconds.ToString(), StringTable.Get(40134)));
                }
            }
            catch (Exception ex)
            {
                // Any failure while sorting ends the click's sort quietly; OnColumnHeaderClick
                // still goes on to update the header templates and the stored header and
                // direction.
                error = ex.Message;
            }
        }
    }
}
