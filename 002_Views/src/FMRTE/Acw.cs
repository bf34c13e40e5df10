using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using MaterialDesignThemes.Wpf;
using Fmrte.Mvvm;

namespace FMRTE;

public partial class Acw : UserControl, Abb
{
    public Acw()
    {
        InitializeComponent();
    }

    event EventHandler Abb.Aa
    {
        // Handlers are discarded, so Aa never fires here.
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
