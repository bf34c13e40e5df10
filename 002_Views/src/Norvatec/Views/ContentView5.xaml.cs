/*
 * Presents ContentView5.xaml as an IView, storing the view model in DataContext so the layout's
 * bindings read from it.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Views
{
    /// <summary>
    /// Логика взаимодействия для ContentView5.xaml
    /// </summary>
    public partial class ContentView5 : UserControl, IView
    {
        public ContentView5()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handlers given here are discarded, so nothing is called when the control goes away.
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
