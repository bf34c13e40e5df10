/*
 * WPF user control code-behind that loads its XAML and exposes DataContext through two interfaces;
 * because both members share one property, assigning a view model through IView also changes what
 * IHaveDataContext returns.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE.Mvvm.Views.PropertyViews
{
    /// <summary>
    /// Logica di interazione per StringPropertyView.xaml
    /// </summary>
    public partial class StringPropertyView : UserControl, IHaveDataContext, IView
    {
        public event EventHandler Closed;

        public StringPropertyView()
        {
            // This must run before any named element from the markup is used.
            InitializeComponent();
        }

        object IHaveDataContext.DataContext
        {
            get { return this.DataContext; }
            set { this.DataContext = value; }
        }

        object IView.ViewModel
        {
            get { return this.DataContext; }
            set { this.DataContext = value; }
        }
    }
}
