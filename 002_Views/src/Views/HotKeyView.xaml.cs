/*
 * Internal IView control whose view model is its DataContext; its Closed event never fires.
 */
using System.Windows.Controls;

namespace Views;

internal partial class HotKeyView
	: UserControl, IView
{
	public HotKeyView()
	{
		InitializeComponent();
	}

	event System.EventHandler IView.Closed
	{
		add { }
		remove { }
	}

	object IView.ViewModel
	{
		get => DataContext;
		set => DataContext = value;
	}
}
