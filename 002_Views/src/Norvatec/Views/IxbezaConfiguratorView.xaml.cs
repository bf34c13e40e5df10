/*
 * WPF user control whose IView view model is just its DataContext, and whose Closed event can
 * never be subscribed.
 */
using System;
using System.Windows.Controls;

namespace Norvatec.Views
{
	/// <summary>
	/// Interaction logic for IxbezaConfiguratorView.xaml
	/// </summary>
	public partial class IxbezaConfiguratorView : UserControl, IView
	{
		public IxbezaConfiguratorView()
		{
			InitializeComponent();
		}

		event EventHandler IView.Closed
		{
			// Adding or removing a handler throws, so code working through IView must not attach
			// to Closed here.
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
