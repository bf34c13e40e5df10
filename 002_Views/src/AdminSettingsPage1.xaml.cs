using System;
using System.Windows.Controls;

internal partial class AdminSettingsPage1 : UserControl, IView
{
    public AdminSettingsPage1()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Subscriptions to Closed are discarded, so this page never notifies any handler.
    /// </summary>
    event EventHandler IView.Closed
    {
        add { }
        remove { }
    }

    object IView.ViewModel
    {
        get => DataContext;
        set => DataContext = value;
    }
}
