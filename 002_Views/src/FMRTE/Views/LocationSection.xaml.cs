/*
 * Wraps the location section's XAML layout as an ISectionView, routing its view model through the
 * control's DataContext.
 */
using System;
using System.Windows.Controls;

namespace FMRTE.Views
{
    public partial class LocationSection : UserControl, ISectionView
    {
        public LocationSection()
        {
            InitializeComponent();
        }

        event EventHandler ISectionView.Apply
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Setting this replaces DataContext, so XAML bindings without their own source re-resolve
        /// against the new object.
        /// </summary>
        object ISectionView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
