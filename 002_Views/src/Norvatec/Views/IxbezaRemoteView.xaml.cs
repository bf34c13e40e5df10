/*
 * WPF user control that maps IView's view model onto its DataContext and throws on any Closed
 * subscription.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Views
{
	/// <summary>
	/// Interaction logic for IxbezaRemoteView.xaml
	/// </summary>
	public partial class IxbezaRemoteView : UserControl, IView
	{
		public IxbezaRemoteView()
		{
			InitializeComponent();
		}

		event EventHandler IView.Closed
		{
			// Both accessors throw NotSupportedException, so hosts must not rely on a close
			// notification from this view.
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
