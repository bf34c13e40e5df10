/*
 * A WPF user control that shows a list as an IView, using its DataContext as the view model.
 */
using System;
using System.Windows.Controls;

namespace FMRTE;
/// <summary>
/// Interaction logic for ItemListView.xaml
/// </summary>
internal partial class ItemListView : UserControl, IView
{
    public ItemListView()
    {
        InitializeComponent();
        List.MouseDoubleClick += List_MouseDoubleClick;
    }

    /// <summary>
    /// Both accessors are empty, so any handler added to Closed is thrown away and never called.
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
