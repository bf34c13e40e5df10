using System;
using System.Windows.Controls;

namespace Views;

internal partial class NotesPage : UserControl, IPageView
{
    #region Interface Implementations / Overrides

    /// <inheritdoc />
    event EventHandler IPageView.Changed
    {
        // Subscribing or unsubscribing throws NotSupportedException; the host has to skip Changed
        // for this page.
        add => throw new NotSupportedException();
        remove => throw new NotSupportedException();
    }

    /// <inheritdoc />
    object IPageView.DataContext
    {
        get => DataContext;
        // Setting this replaces the WPF DataContext that the title, subtitle and notes elements
        // inherit.
        set => DataContext = value;
    }

    #endregion

    public NotesPage()
    {
        InitializeComponent();
    }
}
