/*
 * A long job exposes a title, Current out of Total or an indeterminate state, and status text. It
 * is started with Start and stopped with CancelAsync, and it raises events on progress changes and
 * on completion.
 */
using System;

namespace FMRTE_GUI.Core.Exporters
{
    public interface IProgressOperation
    {
        string Title { get; }
        int Total { get; }
        int Current { get; }
        bool Indeterminate { get; }
        string CurrentText { get; }
        void Start();
        void CancelAsync();

        event EventHandler ProgressChanged;
        event EventHandler ProgressIndeterminateChanged;
        event EventHandler ProgressTotalChanged;
        event EventHandler Complete;
    }
}
