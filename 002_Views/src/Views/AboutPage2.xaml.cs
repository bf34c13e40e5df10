using System;
using System.Windows.Controls;

namespace Views;

internal partial class AboutPage2 : UserControl, IPageView
{
    #region Interface Implementations / Overrides

    /// <inheritdoc />
    event EventHandler IPageView.Changed
    {
        // Both add and remove throw, so even a guarded unsubscribe fails here.
        add => throw new NotSupportedException();
        remove => throw new NotSupportedException();
    }

    /// <inheritdoc />
    object IPageView.DataContext
    {
        get => DataContext;
        // Writes straight through to the WPF DataContext; nothing else is stored.
        set => DataContext = value;
    }

    #endregion

    public AboutPage2()
    {
        InitializeComponent();
    }
}
