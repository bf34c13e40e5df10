using System;
using System.Windows.Controls;

using Norvatec.Controls;

namespace Norvatec.Views;

/// <summary>
/// Interaction logic for Ake.xaml
/// </summary>
internal partial class Ake : UserControl, IView
{
    public Ake()
    {
        // Must run first so EntityList exists before its source and handler are set.
        InitializeComponent();
        EntityList.Source = EntitySource.Create(null, null);
        EntityList.MouseDoubleClick += EntityList_MouseDoubleClick;
    }

    event EventHandler IView.Closed
    {
        // RequestClose accessors are empty, so subscribers are dropped and this page never raises
        // a close request.
        add { }
        remove { }
    }

    object IView.ViewModel
    {
        get => DataContext;
        set => DataContext = value;
    }
}
