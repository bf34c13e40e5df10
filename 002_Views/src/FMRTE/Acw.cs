/*
 * Exposes a WPF user control through the IView contract, keeping its view model in DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using MaterialDesignThemes.Wpf;
using Fmrte.Mvvm;

namespace FMRTE;

public partial class Acw : UserControl, IView
{
    public Acw()
    {
        InitializeComponent();
    }

    event EventHandler IView.Closed
    {
        // Handlers are discarded, so Closed never fires here.
        add { }
        remove { }
    }

    object IView.ViewModel
    {
        get => DataContext;
        // Replacing DataContext re-targets bindings in this control and in children that inherit
        // its data context.
        set => DataContext = value;
    }
}
