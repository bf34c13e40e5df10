/*
 * Presents a club grid as an IView: the constructor wires the grid's double-click handler and an
 * initial filter, and the view model is simply the control's DataContext.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace Norvatec.View
{
    /// <summary>
    /// AlternativeClubSelectView
    /// </summary>
    internal partial class AlternativeClubSelectView : UserControl, IView
    {
        public AlternativeClubSelectView()
        {
            InitializeComponent();
            // clubGrid exists only after InitializeComponent loads the XAML, so this wiring must
            // follow it.
            clubGrid.MouseDoubleClick += new MouseButtonEventHandler(ClubGrid_MouseDoubleClick);
            clubGrid.Filter = new ClubFilter(null, null);
        }

        event EventHandler IView.Closed
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
