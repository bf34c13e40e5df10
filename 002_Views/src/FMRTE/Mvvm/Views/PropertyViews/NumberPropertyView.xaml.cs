/*
 * Code-behind for a WPF user control: after the XAML is loaded, both IHaveDataContext.DataContext
 * and IView.ViewModel read and write the control's own DataContext, so the two always return the
 * same object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE.Mvvm.Views.PropertyViews
{
    public partial class NumberPropertyView : UserControl, IHaveDataContext, IView
    {
        public event EventHandler Closed;

        public NumberPropertyView()
        {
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
