using System;
using System.Collections;
using System.Windows.Controls;
using System.Windows.Input;
namespace Norvatec.Toolbar.Views;

public partial class ToolbarView2 : UserControl, IView
{
    public ToolbarView2()
    {
        InitializeComponent();
        this.ToolbarItems.MouseDoubleClick += new MouseButtonEventHandler(this.OnItemsMouseDoubleClick);
        ToolbarBehavior.Attach(this.ToolbarItems, ToolbarBehavior.Create(null, null));
    }

    /// <summary>
    /// A double-click does nothing unless at least one entry is selected; a null or empty selection
    /// returns before any action runs.
    /// </summary>
    private void OnItemsMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        IList selectedItems = this.ToolbarItems.SelectedItems;
        if (selectedItems == null || this.ToolbarItems.SelectedItems.Count == 0)
        {
            return;
        }
        ToolbarActions.Execute(sender, ToolbarActions.Create(this.ToolbarItems.SelectedItems, ToolbarMode.None, false));
    }

    /// <summary>
    /// Adding or removing a handler through IView always throws InvalidOperationException.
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
