using System;

namespace Views
{
    /// <summary>
    /// A long job the progress dialog shows: its title, Current out of Total and status text; it is
    /// started and may be cancelled, and tells of its progress, its state and its end.
    /// </summary>
    internal abstract class ProgressOperation
    {
        public event EventHandler MessageChanged;

        public event EventHandler ProgressChanged;

        public event EventHandler StateChanged;

        public event EventHandler Completed;

        public abstract string Title { get; }

        public abstract string CurrentText { get; }

        public abstract int Current { get; }

        public abstract int Total { get; }

        public abstract bool IsCancelable { get; }

        public abstract void Start();

        public abstract void Cancel();

    }
}
