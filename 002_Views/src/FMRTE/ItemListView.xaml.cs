using System;
using System.Windows.Controls;

namespace FMRTE;
/// <summary>
/// Interaction logic for ItemListView.xaml
/// </summary>
internal partial class ItemListView : UserControl, Abb
{
    public ItemListView()
    {
        InitializeComponent();
        // List exists only after InitializeComponent runs.
        List.MouseDoubleClick += List_MouseDoubleClick;
    }

    /// <summary>
    /// Handlers added here are discarded, so this event never fires.
    /// </summary>
    event EventHandler Abb.Aa
    {
        add { }
        remove { }
    }

    object Abb.pm
    {
        get => DataContext;
        set => DataContext = value;
    }
}
