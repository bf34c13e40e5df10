using System;
using System.Windows.Controls;

namespace Views;

internal partial class StartPage : UserControl, IPageView
{
    #region Interface Implementations / Overrides

    /// <inheritdoc />
    event EventHandler IPageView.Changed
    {
        // Changed is not supported; adding or removing a handler throws NotSupportedException.
        add => throw new NotSupportedException();
        remove => throw new NotSupportedException();
    }

    /// <inheritdoc />
    object IPageView.DataContext
    {
        get => DataContext;
        set => DataContext = value;
    }

    #endregion

    public StartPage()
    {
        // Loads the layout, which is empty, so the page shows nothing until content is added to
        // it.
        InitializeComponent();
    }
}
