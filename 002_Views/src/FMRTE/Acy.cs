/*
 * Presents a WPF user control as an IView, holding the view model in DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using MaterialDesignThemes.Wpf;
using Fmrte.Mvvm;

namespace FMRTE;

public partial class Acy : UserControl, IView
{
    public Acy()
    {
        InitializeComponent();
    }

    event EventHandler IView.Closed
    {
        // Handlers are dropped; Closed is never raised.
        add { }
        remove { }
    }

    object IView.ViewModel
    {
        // Returns whatever DataContext holds, which may be a value inherited from a parent element
        // rather than one set through ViewModel.
        get => DataContext;
        set => DataContext = value;
    }
}
