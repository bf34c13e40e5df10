/*
 * Holds a plain item record with an Id, Title and Description, each a property over its own
 * private field.
 */
using System.Diagnostics;

namespace Norvatec.Windows
{
    public class Item
    {
        /// <summary>
        /// The backing fields are hidden from the debugger, so only the properties appear when an
        /// Item is inspected.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int id;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string description;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string title;

        public int Id
        {
            get => id;
            set => id = value;
        }

        public string Description
        {
            get => description;
            set => description = value;
        }

        public string Title
        {
            get => title;
            set => title = value;
        }
    }
}
