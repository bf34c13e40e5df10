/*
 * Wraps a WPF user control as an IView whose view model is stored as its DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using MaterialDesignThemes.Wpf;
using Fmrte.Mvvm;

namespace FMRTE;

public partial class Acx : UserControl, IView
{
    public Acx()
    {
        // Loads the control's markup part, which must happen before any named elements from that
        // markup are available.
        InitializeComponent();
    }

    event EventHandler IView.Closed
    {
        // Added handlers are discarded; this control never raises Closed.
        add { }
        remove { }
    }

    object IView.ViewModel
    {
        get => DataContext;
        set => DataContext = value;
    }
}
