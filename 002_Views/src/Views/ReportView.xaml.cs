/*
 * WPF user control exposed through IView, with its data context serving as the view model.
 */
using global::System;
using global::System.Windows;
using global::System.Windows.Controls;
namespace Views
{
	public partial class ReportView : UserControl, global::IView
	{
		public ReportView()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Handlers are discarded, so nothing subscribed here is ever called.
		/// </summary>
		event EventHandler global::IView.Closed
		{
			add
			{
			}
			remove
			{
			}
		}
		
		object global::IView.ViewModel
		{
			get => DataContext;
			set => DataContext = value;
		}
	}
}
