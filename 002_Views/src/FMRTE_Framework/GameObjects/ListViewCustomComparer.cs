using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace FMRTE_GUI.Core.WPFListView
{
    /// <summary>
    /// Comparer a list view sorts its items with. The columns to sort by are kept in the order
    /// they were added; a derived class compares two items column by column.
    /// </summary>
    public abstract class ListViewCustomComparer : IComparer
    {
        protected Dictionary<string, ListSortDirection> sortColumns = new Dictionary<string, ListSortDirection>();
        private readonly List<string> sortOrder = new List<string>();

        public abstract int Compare(object x, object y);

        /// <summary>
        /// Adds a column to sort by, or changes the direction of one already added.
        /// </summary>
        public void AddSort(string sortColumn, ListSortDirection direction)
        {
            if (!sortColumns.ContainsKey(sortColumn))
                sortOrder.Add(sortColumn);
            sortColumns[sortColumn] = direction;
        }

        /// <summary>
        /// Sorts by this one column only.
        /// </summary>
        public void SortBy(string sortColumn, ListSortDirection direction)
        {
            sortColumns.Clear();
            sortOrder.Clear();
            AddSort(sortColumn, direction);
        }

        protected List<string> GetSortColumnList()
        {
            return new List<string>(sortOrder);
        }
    }
}
