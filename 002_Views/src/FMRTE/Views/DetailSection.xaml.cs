/*
 * Wraps the detail section's XAML layout as an ISectionView whose view model is simply the
 * control's DataContext.
 */
using System;
using System.Windows.Controls;

namespace FMRTE.Views
{
    internal partial class DetailSection : UserControl, ISectionView
    {
        public DetailSection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handlers are discarded, not stored, so this section never raises Apply.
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
