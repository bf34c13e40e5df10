/*
 * Code-behind for a settings control: releasing the left mouse button over ConfigurationLists
 * hands the current selection to Release.Version. The IView.Closed event accepts handlers but
 * drops them, so it is never raised.
 */
#pragma warning disable CS8981

using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace FMRTE.Views.ConfigureExecution;

/// <summary>
/// Interação lógica para DataExchangeBridgeSettings.xaml
/// </summary>
public partial class DataExchangeBridgeSettings : UserControl, IView
{
    public DataExchangeBridgeSettings()
    {
        InitializeComponent();
        // The tunnelling Preview event fires before the list's own handlers process the release.
        ConfigurationLists.PreviewMouseLeftButtonUp += OnCheckbox;
        ConfigurationLists.SelectionBehavior = new SelectionBehavior(null, null);
    }

    private void OnCheckbox(object sender, MouseButtonEventArgs e)
    {
        // Nothing is sent when there is no selection; otherwise the items are converted in
        // Extended mode first.
        if (ConfigurationLists.SelectedItems is not null && ConfigurationLists.SelectedItems.Count != 0)
            Release.Version(sender, ConfigurationLists.SelectedItems.ToSelection(DataGridSelectedMode.Extended, false));
    }

    event EventHandler IView.Closed
    {
        add { }
        remove { }
    }
}
