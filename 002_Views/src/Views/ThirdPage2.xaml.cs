/*
 * WPF code-behind for a view that serves as an IViewFor by storing host data in its DataContext.
 */
using System;
using System.Windows.Controls;

namespace Views
{
	/// <inheritdoc cref="UserControl" />
	///  <summary>
	///  Логика взаимодействия для ThirdPage2.xaml
	///  </summary>
	public partial class ThirdPage2 : IViewFor
	{
		public ThirdPage2()
		{
			InitializeComponent();
		}

		#region IViewFor

		/// <inheritdoc />
		object? IViewFor.HostData
		{
			get => DataContext;
			set => DataContext = value;
		}

		/// <inheritdoc />
		event EventHandler IViewFor.PageActivated
		{
			// Attaching a PageActivated handler throws NotSupportedException, so callers must not
			// subscribe for this view.
			add => throw new NotSupportedException();
			remove => throw new NotSupportedException();
		}

		#endregion
	}
}
