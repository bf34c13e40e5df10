/*
 * A WPF user control acting as an IView whose view model lives in DataContext, with Closed
 * subscriptions unsupported.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Windows.Wpf.Views
{
    /// <summary>
    /// Interaction logic for EmptyGridView
    /// </summary>
    public partial class EmptyGridView : UserControl, IView
    {
        public EmptyGridView()
		{
			InitializeComponent();
		}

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

        /// <summary>
        /// Assigning the view model sets DataContext, which the control's bindings resolve against.
        /// </summary>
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
