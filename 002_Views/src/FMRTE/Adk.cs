/*
 * Makes a WPF user control usable as an IView, with its view model kept in DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using MaterialDesignThemes.Wpf;
using Fmrte.Mvvm;

namespace FMRTE;

public partial class Adk : UserControl, IView
{
    public Adk()
    {
        // Builds the content from its markup part, so the visual tree exists before a view model
        // is assigned through ViewModel.
        InitializeComponent();
    }

    event EventHandler IView.Closed
    {
        // Handlers are discarded, so nothing is notified through Closed.
        add { }
        remove { }
    }

    object IView.ViewModel
    {
        get => DataContext;
        set => DataContext = value;
    }
}
