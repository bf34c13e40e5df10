/*
 * WPF page exposing its DataContext as the view model and opening the filter button's context menu
 * on click.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Views
{
    public partial class FilterPage : UserControl, IView
    {
        public FilterPage()
        {
            this.InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            // Closed is unsupported: adding or removing any handler throws.
            add => throw new NotSupportedException();
            remove => throw new NotSupportedException();
        }

        object IView.ViewModel
        {
            get => this.DataContext;
            set => this.DataContext = value;
        }

        private void FilterButton_Click(object sender, RoutedEventArgs e)
        {
            if (FilterButton.ContextMenu != null)
            {
                // Anchors the menu to the page, not the button, before opening it.
                FilterButton.ContextMenu.PlacementTarget = this;
                FilterButton.ContextMenu.IsOpen = true;
            }
        }
    }
}
