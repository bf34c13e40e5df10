/*
 * WPF user control presented through GenericPage; the interface's Context reads and writes the
 * DataContext directly.
 */
#nullable enable
using System;
using System.Windows.Controls;

namespace Views
{
    /// <summary>
    /// Interaction logic for PageTwo2.xaml
    /// </summary>
    internal partial class PageTwo2 : UserControl, GenericPage
    {
        public PageTwo2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty add and remove bodies mean this page never raises Changed to any subscriber.
        /// </summary>
        event EventHandler? GenericPage.Changed
        {
            add { }
            remove { }
        }

        object? GenericPage.Context
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
