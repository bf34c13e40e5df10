/*
 * Minimal WPF IView control: it only loads its markup and keeps the view model in DataContext for
 * bindings.
 */
using System;
using System.Windows.Controls;
namespace Norvatec.Toolbar.Views;

public partial class ToolbarView1 : UserControl, IView
{
    public ToolbarView1()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Closed cannot be subscribed; both accessors throw.
    /// </summary>
    event EventHandler IView.Closed
    {
        add { throw new InvalidOperationException(); }
        remove { throw new InvalidOperationException(); }
    }

    object IView.ViewModel
    {
        get => this.DataContext;
        set => this.DataContext = value;
    }
}
