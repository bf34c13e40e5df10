/*
 * WPF user control serving as an INavigationView, forwarding the interface's DataContext to the
 * control's own.
 */
using System;
using System.Windows.Controls;

namespace Views;

public partial class TabsView : UserControl, INavigationView
{

	event EventHandler INavigationView.Navigated
	{
		// Navigated cannot be subscribed to here; both accessors throw NotSupportedException.
		add => throw new NotSupportedException();
		remove => throw new NotSupportedException();
	}

	object INavigationView.DataContext
	{
		get => DataContext;
		set => DataContext = value;
	}

	public TabsView()
    {
        InitializeComponent();
    }
}
