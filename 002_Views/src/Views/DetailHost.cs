/*
 * User control that builds its content from markup and can be driven through INavigation.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Views;

public partial class DetailHost : UserControl, INavigation
{
    public DetailHost()
    : base()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The add and remove accessors keep no handler, so subscribers are never called.
    /// </summary>
    event EventHandler? INavigation.Navigated
    {
        add
        {
        }
        remove
        {
        }
    }
    #pragma warning disable 1591

    /// <summary>
    /// Context reads and writes DataContext, so bindings in the markup see whatever value is
    /// assigned through INavigation.
    /// </summary>
    object? INavigation.Context
    {
        get { return this.DataContext; }
        set { this.DataContext = value; }
    }

    #pragma warning restore 1591
}
