using System;
using System.Windows.Controls;

namespace Views;

internal partial class HandlerPage : UserControl, IPageView
{
    #region Interface Implementations / Overrides

    /// <inheritdoc />
    event EventHandler IPageView.Changed
    {
        // Throws on any subscription, so the host must not listen for changes from this page.
        add => throw new NotSupportedException();
        remove => throw new NotSupportedException();
    }

    /// <inheritdoc />
    object IPageView.DataContext
    {
        // Returns the WPF DataContext, which may be inherited from a parent when never set here.
        get => DataContext;
        set => DataContext = value;
    }

    #endregion

    public HandlerPage()
    {
        InitializeComponent();
    }
}
