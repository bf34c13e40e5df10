/*
 * A WPF page control that loads its markup and is driven through the IPage interface.
 */
using System;
using System.Windows.Controls;

namespace FlowMeter2DB.Pages;

/// <summary>
/// Interaction logic for MfsSendPage.xaml
/// </summary>
public partial class MfsSendPage : UserControl, IPage
{
    public MfsSendPage()
    {
        InitializeComponent();
    }

    public event EventHandler? NextPressedEvent;

    /// <summary>
    /// The view model is kept as DataContext, so the page's bindings resolve against whatever
    /// object is assigned.
    /// </summary>
    object IPage.ViewModel
    {
        get => DataContext;
        set => DataContext = value;
    }
}
