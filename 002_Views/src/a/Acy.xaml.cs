using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace a;

public partial class Acy : UserControl, Abb
{
	public Acy()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Subscribing or unsubscribing always throws NotSupportedException, so hosts must never attach
	/// handlers here.
	/// </summary>
	event EventHandler Abb.Aa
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

	object Abb.pm
	{
		get => DataContext;
		set => DataContext = value;
	}
}
