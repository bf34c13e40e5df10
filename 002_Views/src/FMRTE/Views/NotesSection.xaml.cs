/*
 * Wraps the notes section's XAML layout as an ISectionView whose view model lives in the control's
 * DataContext.
 */
using System;
using System.Windows.Controls;

namespace FMRTE.Views
{
    internal partial class NotesSection : UserControl, ISectionView
    {
        public NotesSection()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both accessors are empty: subscribers are never kept and Apply is never raised here.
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
