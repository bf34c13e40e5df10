using System;
using System.Collections;
using System.Diagnostics;
using System.Windows;

namespace Norvatec.Windows.Wpf.Pages.Events
{
    /// <summary>
    /// Defines the event data for the drilldown page items clicked event.
    /// </summary>
    public class ItemsClickedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the items that were clicked.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public IList Items { get; private set; }

        /// <summary>
        /// Sets up a new clicked event with the selected items.
        /// </summary>
        /// <param name="items"></param>
        public ItemsClickedEventArgs(IList items) : base()
        {
            // The list is stored as passed, not copied, so later changes to it show through Items;
            // a null list is accepted and left null. Hidden from the debugger view.
            Items = items;
        }
    }
}
