/*
 * Wraps the summary section's XAML layout as an ISectionView, exposing DataContext as its view
 * model.
 */
using System;
using System.Windows.Controls;

namespace FMRTE.Views
{
    internal partial class SummarySection : UserControl, ISectionView
    {
        public SummarySection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding or removing a handler does nothing, so callers get no Apply notification from
        /// this section.
        /// </summary>
        event EventHandler ISectionView.Apply
        {
            add { }
            remove { }
        }

        object ISectionView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
