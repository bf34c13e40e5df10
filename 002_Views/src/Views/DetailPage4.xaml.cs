namespace Views;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

/// <summary>
///     Interaction logic for DetailPage4.xaml
/// </summary>
public partial class DetailPage4 : UserControl, INavigablePage
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="DetailPage4" /> class.
    /// </summary>
    public DetailPage4() => InitializeComponent();

    /// <inheritdoc />
    event EventHandler INavigablePage.Navigated
    {
        // Handlers are discarded on subscribe, so a host's Navigated handler is never called by
        // this page; removal is likewise a no-op.
        add { }
        remove { }
    }

    /// <inheritdoc />
    object INavigablePage.PageState
    {
        // State is the DataContext itself, which ContentHost and its content inherit unless they
        // set their own.
        get => DataContext;
        set => DataContext = value;
    }
}
