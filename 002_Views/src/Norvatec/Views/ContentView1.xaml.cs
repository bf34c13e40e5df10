/*
 * WPF user control that serves as an IView whose view model is the control's DataContext, so the
 * bindings in its XAML resolve against whatever is assigned.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Views
{
    /// <summary>
    /// Логика взаимодействия для ContentView1.xaml
    /// </summary>
    public partial class ContentView1 : UserControl, IView
    {
        public ContentView1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handlers are accepted but never stored, so subscribers are never notified.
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
