/*
 * Orders Player items for a list view by walking the comparer's sort columns in turn. Only the
 * positions column and the information column are compared, each by an integer value taken from
 * the player, and descending order is produced by negating the comparison. The first column that
 * gives a non-zero result decides, so later columns only break ties. Any failure, such as an item
 * that is not a Player, makes the two items compare as equal.
 */
namespace FMRTE_Framework.Converters
{
    using System;
    using System.ComponentModel;
    using GarsaNia.Managers;
    using FMRTE_Framework.GameObjects;
    using FMRTE_GUI.Core.WPFListView;

    /// <summary>
    /// Sorts player items by the selected columns.
    /// </summary>
    internal class PlayerItemClassSorter : ListViewCustomComparer
    {
        #region Public Methods

        /// <summary>
        /// Compares two players by the sort columns.
        /// </summary>
        public override int Compare(object x, object y)
        {
            int toRetVal;
            try
            {
                int result = 0;
                // Columns are tried in the order GetSortColumnList yields them. A column matching
                // neither constant leaves result at 0, because any earlier non-zero result has
                // already ended the loop.
                foreach (string column in GetSortColumnList())
                {
                    if (column == Constants.PlayerColumnPositions)
                    {
                        Player first = (Player)x;
                        Player second = (Player)y;
                        int firstValue = first.Positions.PositionsDescVal;
                        int secondValue = second.Positions.PositionsDescVal;
                        if (sortColumns[column] == ListSortDirection.Ascending)
                        {
                            result = firstValue.CompareTo(secondValue);
                        }
                        else
                        {
                            // Negating flips the order: values 3 and 5 give -1 when ascending and
                            // 1 when descending.
                            result = -1 * firstValue.CompareTo(secondValue);
                        }
                    }
                    else if (column == Constants.PlayerColumnInformation)
                    {
                        Player first = (Player)x;
                        Player second = (Player)y;
                        int firstValue = first.getInformationValue;
                        int secondValue = second.getInformationValue;
                        if (sortColumns[column] == ListSortDirection.Ascending)
                        {
                            result = firstValue.CompareTo(secondValue);
                        }
                        else
                        {
                            result = -1 * firstValue.CompareTo(secondValue);
                        }
                    }

                    // The first deciding column wins; for example, equal positions fall through to
                    // the information column.
                    if (result != 0)
                    {
                        break;
                    }
                }

                toRetVal = result;
            }
            catch (Exception)
            {
                // Any exception during the comparison makes the pair count as equal instead of
                // failing the sort.
                toRetVal = 0;
            }
            return toRetVal;
        }

        #endregion // Public Methods
    }
}
