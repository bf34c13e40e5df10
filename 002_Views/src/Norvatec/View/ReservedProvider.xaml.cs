/*
 * Bare IView control whose view model is whatever DataContext the caller assigns, since the
 * constructor sets none.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.View
{
    /// <summary>
    /// ReservedProvider
    /// </summary>
    public partial class ReservedProvider : UserControl, IView
    {
        public ReservedProvider()
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            // Any Closed subscription through IView throws NotSupportedException.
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
