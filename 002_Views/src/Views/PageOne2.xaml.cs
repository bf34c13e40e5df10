/*
 * WPF user control that serves as a GenericPage, with its context stored as the control's
 * DataContext for bindings.
 */
#nullable enable
using System;
using System.Windows.Controls;

namespace Views
{
    /// <summary>
    /// Interaction logic for PageOne2.xaml
    /// </summary>
    internal partial class PageOne2 : UserControl, GenericPage
    {
        public PageOne2()
        {
            InitializeComponent();
        }

        event EventHandler? GenericPage.Changed
        {
            // Empty accessors drop every handler, so Changed subscribers are never notified by
            // this page.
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
