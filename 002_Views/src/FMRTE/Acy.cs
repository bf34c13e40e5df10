using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using MaterialDesignThemes.Wpf;
using Fmrte.Mvvm;

namespace FMRTE;

public partial class Acy : UserControl, Abb
{
    public Acy()
    {
        InitializeComponent();
    }

    event EventHandler Abb.Aa
    {
        // Handlers are dropped; Aa is never raised.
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
