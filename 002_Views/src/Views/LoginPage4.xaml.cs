namespace Views;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

/// <summary>
///     Interaction logic for LoginPage4.xaml
/// </summary>
public partial class LoginPage4 : UserControl, INavigablePage
{
    /// <summary>
    ///     Initializes a new instance of the <see cref="LoginPage4" /> class.
    /// </summary>
    public LoginPage4() => InitializeComponent();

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
        // State is the DataContext itself, so setting it rebinds every child that inherits the
        // context.
        get => DataContext;
        set => DataContext = value;
    }
}
