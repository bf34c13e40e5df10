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
    public partial class AdtPO3View : UserControl, Abb
    {
        public AdtPO3View()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// Handlers added here are discarded, so this event never fires for subscribers.
        /// </summary>
        event EventHandler? Abb.Aa
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Child bindings inherit this value through DataContext; null leaves them with no source.
        /// </summary>
        object? Abb.pm { get => DataContext; set => DataContext = value; }
    }
}
