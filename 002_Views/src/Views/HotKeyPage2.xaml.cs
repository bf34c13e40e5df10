using System;
using System.Windows.Controls;

namespace Views;

internal partial class HotKeyPage2 : UserControl, IPageView
{
    #region Interface Implementations / Overrides

    /// <inheritdoc />
    event EventHandler IPageView.Changed
    {
        // Any attempt to subscribe throws, so the host must not attach a handler to this page's
        // Changed event.
        add => throw new NotSupportedException();
        remove => throw new NotSupportedException();
    }

    /// <inheritdoc />
    object IPageView.DataContext
    {
        // Forwards to the WPF DataContext, so bindings in the loaded layout see whatever the host
        // assigns.
        get => DataContext;
        set => DataContext = value;
    }

    #endregion

    public HotKeyPage2()
    {
        InitializeComponent();
    }
}
