/*
 * A WPF user control serving as an IView, mapping ViewModel onto DataContext and refusing Closed
 * subscriptions.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace a;

public partial class Adk : UserControl, IView
{
	public Adk()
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

	object IView.ViewModel
	{
		get => DataContext;
		// Assigning a view model swaps DataContext, so the control's bindings re-evaluate against
		// the new object.
		set => DataContext = value;
	}
}
