using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using MaterialDesignThemes.Wpf;
using Fmrte.Mvvm;

namespace FMRTE;

public partial class Acz : UserControl, Abb
{
    public Acz()
    {
        InitializeComponent();
    }

    event EventHandler Abb.Aa
    {
        // Subscriptions are ignored; Aa never fires from this control.
        add { }
        remove { }
    }

    object Abb.pm
    {
        get => DataContext;
        // Child elements inherit this value.
        set => DataContext = value;
    }
}
