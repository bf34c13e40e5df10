/*
 * A WPF user control exposing its DataContext as IClearable.ViewModel2, so assigning it changes
 * the source for its bindings.
 */
using System;
using System.Windows.Controls;

namespace Views;

internal partial class ToolbarPanel : UserControl, IClearable
{
    public ToolbarPanel()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Empty accessors drop every subscription, so StateChanged is never raised.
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
