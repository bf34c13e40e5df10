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
    /// Subscribing or unsubscribing through IView always throws InvalidOperationException, so hosts
    /// must not attach to CloseRequested on this view.
    /// </summary>
    event EventHandler IView.CloseRequested
    {
        add { throw new InvalidOperationException(); }
        remove { throw new InvalidOperationException(); }
    }

    object IView.DataContext
    {
        get => this.DataContext;
        set => this.DataContext = value;
    }
}
