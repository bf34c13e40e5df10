/*
 * Hosts SearchView2.xaml as an IPageControl whose ViewModel2 simply reads and writes the control's
 * DataContext.
 */
using System;
using System.Windows.Controls;

namespace Views
{
    /// <summary>
    /// Interaction logic for SearchView2.xaml
    /// </summary>
    public partial class SearchView2 : UserControl, IPageControl
    {
        public SearchView2()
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
