/*
 * A WPF user control serving as an IView, storing its view model in DataContext and rejecting any
 * Closed subscription.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Windows.Wpf.Views
{
    /// <summary>
    /// Interaction logic for BlankView
    /// </summary>
    public partial class BlankView : UserControl, IView
    {
        public BlankView()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Adding or removing a handler throws NotSupportedException.
        /// </summary>
        event EventHandler IView.Closed
		{
			add
			{
				throw new NotSupportedException();
			}
			remove
			{
				throw new NotSupportedException();
			}
		}

        object IView.ViewModel
		{
			get
			{
				return DataContext;
			}
			set
			{
				DataContext = value;
			}
		}
    }
}
