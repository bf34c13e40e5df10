/*
 * Four WPF user controls that each load their XAML and expose themselves to a host through
 * IHostedView, implemented explicitly so its members are reachable only through that interface;
 * HostData reads and writes the control's DataContext.
 */
using System;
using System.Windows.Controls;

namespace Views
{
	internal partial class FirstPage2 : UserControl, global::IHostedView
	{
		public FirstPage2()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Handlers added through IHostedView are dropped, so they are never called; WPF's own
		/// Loaded event on the control is a separate member.
		/// </summary>
		event EventHandler global::IHostedView.Loaded
		{
			add { }
			remove { }
		}

		object global::IHostedView.HostData
		{
			// Assigning HostData replaces DataContext, which child elements inherit for their
			// bindings.
			get => DataContext;
			set => DataContext = value;
		}
	}

	internal partial class SecondPage2 : UserControl, global::IHostedView
	{
		public SecondPage2()
		{
			InitializeComponent();
		}

		event EventHandler global::IHostedView.Loaded
		{
			add { }
			remove { }
		}

		object global::IHostedView.HostData
		{
			get => DataContext;
			set => DataContext = value;
		}
	}

	internal partial class ThirdPage : UserControl, global::IHostedView
	{
		public ThirdPage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Same dropped-handler Loaded as FirstPage2.
		/// </summary>
		event EventHandler global::IHostedView.Loaded
		{
			add { }
			remove { }
		}

		object global::IHostedView.HostData
		{
			get => DataContext;
			set => DataContext = value;
		}
	}

	internal partial class FourthPage2 : UserControl, global::IHostedView
	{
		public FourthPage2()
		{
			InitializeComponent();
		}

		event EventHandler global::IHostedView.Loaded
		{
			add { }
			remove { }
		}

		object global::IHostedView.HostData
		{
			// As in FirstPage2, HostData is DataContext.
			get => DataContext;
			set => DataContext = value;
		}
	}
}
