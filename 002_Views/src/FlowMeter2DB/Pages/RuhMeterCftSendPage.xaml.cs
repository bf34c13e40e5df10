/*
 * A WPF page control whose IPage view model becomes the binding source for the controls declared
 * in its markup.
 */
using System;
using System.Windows.Controls;

namespace FlowMeter2DB.Pages;

/// <summary>
/// Interaction logic for RuhMeterCftSendPage.xaml
/// </summary>
public partial class RuhMeterCftSendPage : UserControl, IPage
{
    public RuhMeterCftSendPage()
    {
        InitializeComponent();
    }
    public event EventHandler? NextPressedEvent;

    /// <summary>
    /// An explicit implementation, so the view model is reachable only through an IPage reference.
    /// </summary>
    object IPage.ViewModel
    {
        get => DataContext;
        set => DataContext = value;
    }
}
