#nullable enable
using System;
using System.Windows.Controls;

namespace Views
{
    /// <summary>
    /// Interaction logic for HotKeyPage3.xaml
    /// </summary>
    public partial class HotKeyPage3 : UserControl, GenericPage
    {
        /// <summary>
        /// InitializeComponent must run first so HotKeyButton exists before any context arrives.
        /// </summary>
        public HotKeyPage3()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Empty accessors mean the hotkey button's activity never reaches subscribers through this
        /// event.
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
