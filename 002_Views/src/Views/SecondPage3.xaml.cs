/*
 * WPF code-behind for a view that implements IViewFor, with its host data held in the control's
 * DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Views
{
	/// <inheritdoc cref="System.Windows.Controls.UserControl" />
	///  <summary>
	///  Логика взаимодействия для SecondPage3.xaml
	///  </summary>
	public partial class SecondPage3 : IViewFor
	{
		public SecondPage3()
		{
			InitializeComponent();
		}

		/// <inheritdoc />
		object? IViewFor.HostData
		{
			get => DataContext;
			set => DataContext = value;
		}

		/// <inheritdoc />
		event EventHandler IViewFor.PageActivated
		{
			// This view does not offer page activation, so any attempt to subscribe or unsubscribe
			// throws NotSupportedException.
			add => throw new NotSupportedException();
			remove => throw new NotSupportedException();
		}
	}
}
