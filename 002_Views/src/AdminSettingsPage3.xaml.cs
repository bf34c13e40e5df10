using System;
using System.Windows.Controls;

internal partial class AdminSettingsPage3 : UserControl, IView
{
    public AdminSettingsPage3()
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
