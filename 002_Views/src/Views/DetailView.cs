/*
 * Hosts DetailView.xaml as an IPageControl whose ViewModel2 reads and writes the control's
 * DataContext.
 */
using System;
using System.Windows.Controls;

namespace Views
{
    /// <summary>
    /// Interaction logic for DetailView.xaml
    /// </summary>
    public partial class DetailView : UserControl, IPageControl
    {
        public DetailView()
        {
            InitializeComponent();
        }

        event EventHandler IPageControl.ContentChanged
        {
            // Handlers passed to add are dropped, so no subscriber to ContentChanged is ever
            // called.
            add { }
            remove { }
        }

        object IPageControl.ViewModel2
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
