/*
 * WPF user control that loads its markup in the constructor and forwards two explicitly
 * implemented interface properties to DataContext, so code that knows only the interfaces can
 * attach a view model to the markup.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE.Mvvm.Views.PropertyViews
{
    public partial class StringArrayPropertyView : UserControl, IHaveDataContext, IView
    {
        public event EventHandler Closed;
        public StringArrayPropertyView()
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
