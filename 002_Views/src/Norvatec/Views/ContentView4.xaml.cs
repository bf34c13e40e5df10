/*
 * Binds an assigned view model through DataContext so the XAML's bindings follow it; this is
 * reachable only through the explicitly implemented IView members.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Views
{
    /// <summary>
    /// Логика взаимодействия для ContentView4.xaml
    /// </summary>
    public partial class ContentView4 : UserControl, IView
    {
        public ContentView4()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty accessors ignore handlers, so Closed is never raised by this control.
        /// </summary>
        event EventHandler IView.Closed
        {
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
