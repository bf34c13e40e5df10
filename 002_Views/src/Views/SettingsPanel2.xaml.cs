/*
 * A WPF user control that lets IClearable callers set and read its DataContext through ViewModel2.
 */
using System;
using System.Windows.Controls;

namespace Views;

internal partial class SettingsPanel2 : UserControl, IClearable
{
    public SettingsPanel2()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Empty accessors ignore handlers, so this event never fires.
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
