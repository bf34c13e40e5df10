/*
 * A user control whose list, when double-clicked, passes its current selection to an editor; it
 * exposes its DataContext as the view model.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

using Norvatec.Controls;
using Norvatec.Windows.Wpf.Providers;
using Views;

namespace Norvatec.Views;

/// <summary>
/// Interaction logic for Ake.xaml
/// </summary>
internal partial class Ake : UserControl, IView
{
    public Ake()
    {
        InitializeComponent();
        // This must follow InitializeComponent, because EntityList exists only after the markup
        // loads.
        CommandBinder.p(EntityList, CommandFactory2.p(null, null));
        EntityList.MouseDoubleClick += EntityList_MouseDoubleClick;
    }

    private void EntityList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
        // With nothing selected, the double-click is ignored and no editor opens.
        if (EntityList.SelectedItems == null || EntityList.SelectedItems.Count == 0)
        {
            return;
        }

        sender.OpenEditor(EntityList.SelectedItems.ToGameObject(default(TextField), false));
    }

    /// <summary>
    /// Handlers added here are discarded, so Closed never notifies anyone.
    /// </summary>
    event EventHandler IView.Closed
    {
        add { }
        remove { }
    }

    object IView.ViewModel
    {
        get => DataContext;
        set => DataContext = value;
    }
}
