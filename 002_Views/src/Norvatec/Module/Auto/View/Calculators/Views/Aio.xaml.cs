/*
 * WPF user control exposed through IView: setting ViewModel stores the object in DataContext so
 * the XAML bindings resolve against it, and reading it returns the current DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Norvatec.Module.Auto.View.Calculators.Views
{
    /// <summary>
    /// Interaction logic for Aio.xaml
    /// </summary>
    public partial class Aio : UserControl, global::IView
    {
        public Aio()
        {
            InitializeComponent();
        }

        event EventHandler global::IView.Closed
        {
            // Closed is never raised; attaching or detaching a handler throws
            // NotSupportedException.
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
