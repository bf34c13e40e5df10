/*
 * A WPF user control implementing IView that exposes DataContext as the view model and cannot
 * notify Closed subscribers.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Windows.Wpf.Views
{
    /// <summary>
    /// Interaction logic for EmptyView
    /// </summary>
    public partial class EmptyView : UserControl, IView
    {
        public EmptyView()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Both accessors throw NotSupportedException, so attaching a handler fails.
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
