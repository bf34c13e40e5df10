/*
 * Hosts the control as an IView and passes the view model through as the DataContext that its
 * bindings read.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Fmrte.Mvvm;
using MaterialDesignThemes.Wpf;

namespace FMRTE.Plugins.ADT
{
    /// <summary>
    /// Interaction logic for AdtPO3View.xaml
    /// </summary>
    public partial class AdtPO3View : UserControl, IView
    {
        public AdtPO3View()
        {
            InitializeComponent();
            
        }

        event EventHandler? IView.Closed
        {
            add { }
            remove { }
        }

        /// <summary>
        /// No separate field is kept: the view model is whatever DataContext holds, including a
        /// value inherited from a parent element.
        /// </summary>
        object? IView.ViewModel { get => DataContext; set => DataContext = value; }
    }
}
