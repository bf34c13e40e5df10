/*
 * WPF user control that implements IView, storing its view model as the data context.
 */
using System;
using System.Windows;
using System.Windows.Controls;
namespace Views
{
	public partial class EditorView : UserControl, global::IView
	{
		public EditorView()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Empty accessors keep no handlers, so Closed subscribers are never invoked.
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
