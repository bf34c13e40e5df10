using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using MaterialDesignThemes.Wpf;
using Fmrte.Mvvm;

namespace FMRTE;

public partial class Adk : UserControl, Abb
{
    public Adk()
    {
        InitializeComponent();
    }

    event EventHandler Abb.Aa
    {
        // Handlers are discarded, so nothing is notified through Aa.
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
