/*
 * Adapts a WPF user control to IView, using DataContext as the storage for its view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using MaterialDesignThemes.Wpf;
using Fmrte.Mvvm;

namespace FMRTE;

public partial class Acz : UserControl, IView
{
    public Acz()
    {
        InitializeComponent();
    }

    event EventHandler IView.Closed
    {
        // Subscriptions are ignored; Closed never fires from this control.
        add { }
        remove { }
    }

    object IView.ViewModel
    {
        get => DataContext;
        // No type check is made, so any object, null included, becomes the data context.
        set => DataContext = value;
    }
}
