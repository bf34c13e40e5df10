/*
 * WPF user control that passes IView's view model through to its DataContext and rejects any
 * Closed subscription.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Views
{
	/// <summary>
	/// Interaction logic for IxbezaLauncherView.xaml
	/// </summary>
	public partial class IxbezaLauncherView : UserControl, IView
	{
		public IxbezaLauncherView()
		{
			InitializeComponent();
		}

		event EventHandler IView.Closed
		{
			add { throw new NotSupportedException(); }
			remove { throw new NotSupportedException(); }
		}

		object IView.ViewModel
		{
			// Setting this makes the view model the source for the control's data bindings.
			get => DataContext;
			set => DataContext = value;
		}
	}
}
