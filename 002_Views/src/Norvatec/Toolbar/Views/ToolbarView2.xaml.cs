/*
 * WPF IView control whose item list opens an editor for the current selection on double-click; the
 * view model is kept in DataContext, and Closed cannot be subscribed.
 */
using System;
using System.Collections;
using System.Windows.Controls;
using System.Windows.Input;
using Norvatec.Windows.Wpf.Providers;
using Views;
namespace Norvatec.Toolbar.Views;

public partial class ToolbarView2 : UserControl, IView
{
    public ToolbarView2()
    {
        InitializeComponent();
        // This must follow InitializeComponent, which creates ToolbarItems.
        this.ToolbarItems.MouseDoubleClick += new MouseButtonEventHandler(this.OnItemsMouseDoubleClick);
        CommandBinder.p(this.ToolbarItems, CommandFactory2.p(null, null));
    }

    private void OnItemsMouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        IList selectedItems = this.ToolbarItems.SelectedItems;
        // A double-click with no selection (null list or zero items) does nothing.
        if (selectedItems == null || this.ToolbarItems.SelectedItems.Count == 0)
        {
            return;
        }
        sender.OpenEditor(this.ToolbarItems.SelectedItems.ToGameObject(default(TextField), false));
    }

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
