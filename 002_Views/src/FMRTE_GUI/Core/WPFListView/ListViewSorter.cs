/*
 * Adds click-to-sort to a ListView through attached properties: setting EnableSorting to true
 * hooks a column-header click handler, and false removes it. A click reads the property path from
 * the column's SortBy binding and picks a direction: it flips when the same header is clicked
 * twice in a row and starts ascending otherwise. It then sorts and swaps the header's template for
 * an up or down one. The last header, its direction and the ListView are static fields shared by
 * every list, and sorting acts on the list whose header was clicked. A
 * CustomSorter on that list takes the place of SortDescriptions.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace FMRTE_GUI.Core.WPFListView
{
    internal static class ListViewSorter
    {
        /// <summary>
        /// An optional comparer on the ListView. When set, Sort passes it the property and
        /// direction and assigns it as the view's CustomSort. Sort casts it to ListViewCustomComparer, so
        /// it must be that type.
        /// </summary>
        public static DependencyProperty CustomSorterProperty =
            DependencyProperty.RegisterAttached("CustomSorter", typeof(IComparer), typeof(ListViewSorter));

        /// <summary>
        /// Set on a GridViewColumn; only the Path of a Binding is read from it, giving the property
        /// to sort by. A column without it, or holding another BindingBase, ignores clicks.
        /// </summary>
        public static DependencyProperty SortBindingMemberProperty =
            DependencyProperty.RegisterAttached("SortBy", typeof(BindingBase), typeof(ListViewSorter));

        // value = true/false, set to enable/disable ListViewSorting on the listView
        public static readonly DependencyProperty IsListviewSortableProperty =
            DependencyProperty.RegisterAttached("EnableSorting", typeof(bool), typeof(ListViewSorter),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnListViewSortingChanged)));

        #region accessors
        public static IComparer GetCustomSorter(DependencyObject obj)
        {
            return (IComparer)obj.GetValue(CustomSorterProperty);
        }

        public static void SetCustomSorter(DependencyObject obj, IComparer value)
        {
            obj.SetValue(CustomSorterProperty, value);
        }

        public static BindingBase GetSortBindingMember(DependencyObject obj)
        {
            return (BindingBase)obj.GetValue(SortBindingMemberProperty);
        }

        public static void SetSortBindingMember(DependencyObject obj, BindingBase value)
        {
            obj.SetValue(SortBindingMemberProperty, value);
        }

        public static bool GetIsListviewSortable(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsListviewSortableProperty);
        }

        public static void SetIsListviewSortable(DependencyObject obj, bool value)
        {
            obj.SetValue(IsListviewSortableProperty, value);
        }
        #endregion accessors

        /// <summary>
        /// Shared across all lists: after one list is sorted, a click on any other header starts
        /// again at ascending.
        /// </summary>
        static GridViewColumnHeader listViewSortCol = null;
        static ListSortDirection listViewSortDir = ListSortDirection.Ascending;

        static ListView mainListView = null;
        static DataTemplate listViewSortColTemplate = null;

        // sorting enabled/disabled
        private static void OnListViewSortingChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ListView listView = obj as ListView;

            if (null != listView)
            {
                // Overwritten on every EnableSorting change, including a change to false; a header
                // click then sets it to the clicked list.
                mainListView = listView;
                Hook_ListViewSorting(listView, e);
            }
        }

        private static void Hook_ListViewSorting(ListView listView, DependencyPropertyChangedEventArgs e)
        {
            // enabled
            if ((e.NewValue is bool) && ((bool)e.NewValue == true))
            {
                listView.AddHandler(GridViewColumnHeader.ClickEvent, new RoutedEventHandler(Col_Click));
            }
            // disabled
            else
            {
                // A new delegate still removes the earlier one, because delegates to the same
                // static method compare equal.
                listView.RemoveHandler(GridViewColumnHeader.ClickEvent, new RoutedEventHandler(Col_Click));
            }
        }

        // sort
        private static void Col_Click(object sender, RoutedEventArgs e)
        {
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;

            if (null != headerClicked)
            {
                mainListView = sender as ListView;
                ListSortDirection direction;
                if (null != listViewSortCol)
                {
                    // Clicking Name twice gives Ascending, then Descending; clicking Age next
                    // resets to Ascending.
                    direction = (headerClicked != listViewSortCol)
                        ? ListSortDirection.Ascending
                        : ((listViewSortDir == ListSortDirection.Ascending)
                            ? ListSortDirection.Descending : ListSortDirection.Ascending);
                }
                else
                {
                    direction = ListSortDirection.Ascending;
                }

                string propertyName = string.Empty;

                try
                {
                    // A missing SortBy value or a non-Binding makes this throw; the catch leaves
                    // propertyName empty, so the click returns without sorting.
                    propertyName = (GetSortBindingMember(headerClicked.Column) as Binding).Path.Path;
                }
                catch (Exception ex)
                {
                    ex.Message.ToString();
                }

                if (propertyName == string.Empty)
                    return;

                Sort(propertyName, direction);

                string SortingTemplateKey = string.Empty;
                switch (direction)
                {
                    case ListSortDirection.Ascending:
                        SortingTemplateKey = FMRTE_GUI.Properties.Resources.DataGridSortUpTemplate;
                        break;
                    case ListSortDirection.Descending:
                        SortingTemplateKey = FMRTE_GUI.Properties.Resources.DataGridSortDownTemplate;
                        break;
                }

                // The clicked column's template is replaced; the previously sorted header gets
                // back the template it had before it was sorted.
                if (headerClicked != listViewSortCol)
                {
                    if (listViewSortCol != null)
                        listViewSortCol.Column.HeaderTemplate = listViewSortColTemplate;
                    listViewSortColTemplate = headerClicked.Column.HeaderTemplate;
                }
                DataTemplate sortingColumnHeaderTemplate = mainListView.TryFindResource(SortingTemplateKey) as DataTemplate;
                if (sortingColumnHeaderTemplate != null)
                {
                    headerClicked.Column.HeaderTemplate = sortingColumnHeaderTemplate;
                }

                listViewSortCol = headerClicked;
                listViewSortDir = direction;
            }
        }

        /// <summary>
        /// Sorts the specified column.
        /// </summary>
        /// <param name="sortBy">The sort by.</param>
        /// <param name="direction">The direction.</param>
        private static void Sort(string sortBy, ListSortDirection direction)
        {
            // The cast requires the view to be a ListCollectionView, as it is for an IList source
            // such as List<Player>.
            ListCollectionView dataView = (ListCollectionView)CollectionViewSource.GetDefaultView(mainListView.ItemsSource);

            if (dataView != null)
            {
                try
                {
                        IComparer customSorter = GetCustomSorter(mainListView);

                        if (customSorter != null)
                        {
                            int STAAAAAAAART = System.Environment.TickCount;

                            ((ListViewCustomComparer)customSorter).SortBy(sortBy, direction);
                            // On a ListCollectionView, assigning CustomSort clears
                            // SortDescriptions, so the two modes never combine.
                            dataView.CustomSort = customSorter;
                            mainListView.Items.Refresh();

                            int Gou = System.Environment.TickCount;
                            System.Diagnostics.Debug.WriteLine(((Gou - STAAAAAAAART) / 1000.0).ToString() + " SECS");
                        }
                        else
                        {
                            int STAAAAAAAART = System.Environment.TickCount;

                            // Clearing first keeps a single sort key; without it, each click would
                            // add another, lower-priority key.
                            mainListView.Items.SortDescriptions.Clear();

                            SortDescription sd = new SortDescription(sortBy, direction);
                            mainListView.Items.SortDescriptions.Add(sd);
                            mainListView.Items.Refresh();

                            int Gou = System.Environment.TickCount;
                            System.Diagnostics.Debug.WriteLine(((Gou - STAAAAAAAART) / 1000.0).ToString() + " SECS");
                        }
                }
                catch (Exception ex)
                {
                    ex.Message.ToString();
                }
            }
        }
    }
}
