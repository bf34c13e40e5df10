/*
 * WPF user control that reads and writes its explicit view model through DataContext and loads its
 * markup in the constructor.
 */
using System;
using System.Windows.Controls;

#nullable disable

namespace Views;

public partial class StartPage2 : UserControl, Fmrte.Mvvm.IViewFor
{
    event EventHandler Fmrte.Mvvm.IViewFor.ViewModelChanged
    {
        add
        {
            throw new NotSupportedException();
        }

        // Unsubscribing throws as well, so even removal code must not touch this event.
        remove
        {
            throw new NotSupportedException();
        }
    }

    object Fmrte.Mvvm.IViewFor.ViewModel
    {
        get => DataContext;
        set => DataContext = value;
    }

    public StartPage2()
    {
        InitializeComponent();
    }
}
