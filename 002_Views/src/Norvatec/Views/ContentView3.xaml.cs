/*
 * WPF control implementing IView, where setting ViewModel assigns DataContext and getting it reads
 * the DataContext back, even when inherited from a parent.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Views
{
    /// <summary>
    /// Логика взаимодействия для ContentView3.xaml
    /// </summary>
    public partial class ContentView3 : UserControl, IView
    {
        public ContentView3()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Subscriptions are dropped here, so no handler ever runs.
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
