/*
 * An internal WPF page control that loads its markup and exposes its binding source as the IPage
 * view model.
 */
using System;
using System.Windows.Controls;

namespace FlowMeter2DB.Pages;

/// <summary>
/// Interaction logic for RuhMeterSendPage.xaml
/// </summary>
internal partial class RuhMeterSendPage : UserControl, IPage
{
    public RuhMeterSendPage()
    {
        InitializeComponent();
    }
        public event EventHandler? NextPressedEvent;

        /// <summary>
        /// Reading or writing this property goes straight to DataContext, which replaces the source
        /// for every binding on the page.
        /// </summary>
        object IPage.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
}
