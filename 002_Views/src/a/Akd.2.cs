/*
 * Hosts a WPF view behind IView, storing the assigned view model as DataContext so bindings use
 * it, and routing menu mouse presses to a handler.
 */
using Norvatec.Framework;
using Fmrte.Mvvm;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace a
{
    internal partial class Akd : UserControl, IView
    {
        public Akd()
        {
            InitializeComponent();
            // Runs after InitializeComponent, which creates Btn_Menu.
            Btn_Menu.MouseDown += new MouseButtonEventHandler(Btn_Menu_MouseDown);
        }

        event EventHandler IView.Closed
        {
            // Subscriptions are discarded, so Closed is never raised.
            add { }
            remove { }
        }

        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
