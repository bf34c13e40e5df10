using System;
using System.Windows.Controls;

internal partial class AdminSettingsPage2 : UserControl, Abb
{
    public AdminSettingsPage2()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Subscriptions to Aa are discarded, so this page never notifies any handler.
    /// </summary>
    event EventHandler Abb.Aa
    {
        add { }
        remove { }
    }

    object Abb.pm
    {
        get => DataContext;
        set => DataContext = value;
    }
}
