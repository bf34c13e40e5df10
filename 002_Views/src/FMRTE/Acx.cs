using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using MaterialDesignThemes.Wpf;
using Fmrte.Mvvm;

namespace FMRTE;

public partial class Acx : UserControl, Abb
{
    public Acx()
    {
        InitializeComponent();
    }

    event EventHandler Abb.Aa
    {
        // Added handlers are discarded; this control never raises Aa.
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
