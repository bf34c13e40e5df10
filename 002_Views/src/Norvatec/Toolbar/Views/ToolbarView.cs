/*
 * WPF user control exposed through IView; the constructor loads markup, handles item double-clicks
 * and attaches a toolbar behavior, and the view model lives in DataContext.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
namespace Norvatec.Toolbar.Views;

public partial class ToolbarView : UserControl, IView
{
    public ToolbarView()
    {
        InitializeComponent();
        this.ToolbarItems.MouseDoubleClick += new MouseButtonEventHandler(this.OnItemsMouseDoubleClick);
        ToolbarBehavior.Attach(this.ToolbarItems, ToolbarBehavior.Create(null, null));
    }

    /// <summary>
    /// Any subscribe or unsubscribe throws.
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
