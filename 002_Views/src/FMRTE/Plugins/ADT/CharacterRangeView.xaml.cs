/*
 * Gives an internal WPF control the IView shape, with DataContext serving as its view model and
 * Closed left silent.
 */
using System;
using Fmrte.Mvvm;
using System.Runtime.CompilerServices;
using MaterialDesignThemes.Wpf;
using System.ComponentModel.DataAnnotations;
using System.Windows.Controls;
using System.Windows;

namespace FMRTE.Plugins.ADT
{
    /// <summary>
    /// Interaction logic for CharacterRangeView.xaml
    /// </summary>
    internal partial class CharacterRangeView : UserControl, IView
    {
        public CharacterRangeView()
        {
            InitializeComponent();
            
        }

        event EventHandler? IView.Closed
        {
            add { }
            remove { }
        }

        /// <summary>
        /// The getter returns the current DataContext, which may come from a parent element if none
        /// was set here.
        /// </summary>
        object? IView.ViewModel { get => DataContext; set => DataContext = value; }
    }
}
