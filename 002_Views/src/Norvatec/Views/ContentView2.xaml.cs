/*
 * User control that exposes its DataContext as the IView view model, letting code that only knows
 * IView attach a model for the XAML bindings.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Views
{
    /// <summary>
    /// Логика взаимодействия для ContentView2.xaml
    /// </summary>
    public partial class ContentView2 : UserControl, IView
    {
        public ContentView2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The add and remove accessors discard their handlers, so this event never fires.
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
