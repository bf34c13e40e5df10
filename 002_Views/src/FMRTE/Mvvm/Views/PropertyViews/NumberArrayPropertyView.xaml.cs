/*
 * WPF user control whose code-behind loads its XAML and maps two interface members onto the
 * inherited DataContext, so a view model assigned through either one becomes the binding source
 * for the markup.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE.Mvvm.Views.PropertyViews
{
    /// <summary>
    /// Logica di interazione per NumberArrayPropertyView.xaml
    /// </summary>
    public partial class NumberArrayPropertyView : UserControl, IHaveDataContext, IView
    {
        public event EventHandler Closed;

        public NumberArrayPropertyView()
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
            // Uses the same storage as the member above, so setting one overwrites the other.
            get { return this.DataContext; }
            set { this.DataContext = value; }
        }
    }
}
