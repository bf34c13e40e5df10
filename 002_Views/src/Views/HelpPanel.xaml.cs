/*
 * A WPF user control that exposes its DataContext through IClearable as ViewModel2, for callers
 * holding only the interface.
 */
using System;
using System.Windows.Controls;

namespace Views;

internal partial class HelpPanel : UserControl, IClearable
{
    public HelpPanel()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Handlers are discarded, so subscribers never get notified.
    /// </summary>
    event EventHandler IClearable.StateChanged
    {
        add { }
        remove { }
    }

    object IClearable.ViewModel2
    {
        set { DataContext = value; }
        get { return DataContext; }
    }
}
