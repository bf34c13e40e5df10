/*
 * WPF user control exposed through IView: the view model a caller assigns becomes its DataContext
 * for the XAML bindings, and the Closed event cannot be used.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Norvatec.Module.Auto.View.Calculators.Views
{
    /// <summary>
    /// Interaction logic for Aid.xaml
    /// </summary>
    public partial class Aid : UserControl, global::IView
    {
        public Aid()
        {
            InitializeComponent();
        }

        event EventHandler global::IView.Closed
        {
            // Adding or removing any handler throws, so callers must not subscribe to Closed.
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        object global::IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
