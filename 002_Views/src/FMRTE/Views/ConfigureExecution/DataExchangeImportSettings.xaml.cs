/*
 * Code-behind for an import settings control that, once its XAML loads, routes left-button
 * releases on ConfigurationLists to OnCheckbox; IView.Closed discards every handler.
 */
#pragma warning disable CS8981

using System;
using System.Windows.Controls;

namespace FMRTE.Views.ConfigureExecution;

/// <summary>
/// Interação lógica para DataExchangeImportSettings.xaml
/// </summary>
public partial class DataExchangeImportSettings : UserControl, IView
{
    public DataExchangeImportSettings()
    {
        InitializeComponent();
        ConfigurationLists.PreviewMouseLeftButtonUp += OnCheckbox;
        ConfigurationLists.SelectionBehavior = new SelectionBehavior(null, null);
    }

    event EventHandler IView.Closed
    {
        add { }
        remove { }
    }
}
