/*
 * WPF user control implementing GenericPage, where setting the page context replaces the
 * DataContext its XAML bindings resolve against.
 */
#nullable enable
using System;
using System.Windows.Controls;

namespace Views
{
    /// <summary>
    /// Interaction logic for PageThree2.xaml
    /// </summary>
    internal partial class PageThree2 : UserControl, GenericPage
    {
        public PageThree2()
        {
            InitializeComponent();
        }

        event EventHandler? GenericPage.Changed
        {
            // Subscribing to Changed has no effect: the handler is not stored, so it is never
            // invoked.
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
