/*
 * User control that builds its content from markup and can be driven through INavigation.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Views;

public partial class StatusPanel2 : UserControl, INavigation
{
    public StatusPanel2()
    : base()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Handlers passed to add or remove are not stored, so this event never reaches any subscriber.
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
    /// Context maps straight onto DataContext, so bindings in the markup resolve against whatever
    /// value is assigned through INavigation.
    /// </summary>
    object? INavigation.Context
    {
        get { return this.DataContext; }
        set { this.DataContext = value; }
    }

    #pragma warning restore 1591
}
