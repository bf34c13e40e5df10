/*
 * Implements IView by storing the view model in DataContext; Closed subscriptions are silently
 * discarded.
 */
using System.Windows.Controls;

namespace Views;

public partial class ClubView
	: UserControl, IView
{
	public ClubView()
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
