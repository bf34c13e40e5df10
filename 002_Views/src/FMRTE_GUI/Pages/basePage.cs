/*
 * Base for editor pages, with default load, save and unload behaviour that pages override. The
 * default load methods only report that no page handled the pointer. Each catch queues an error
 * box on the dispatcher and then writes an error log through mainFrm. unload strips bindings, text
 * and item lists from the page's Grid tree before dropping its Content.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace FMRTE_GUI.Pages
{
	/// <summary>
	/// Base class for all active pages.
	/// </summary>
	public class basePage : UserControl
	{
		public bool reloadPage = false;

		public basePage()
		{
		}

		/// <summary>
		/// Fallback for a page that does not override load; it only shows the pointer it was given.
		/// </summary>
		public virtual void load(int ptr)
		{
			try
			{
				MessageBox.Show("Page not loaded. Ptr: " + ptr);
			}
			catch (Exception ex)
			{
				// BeginInvoke queues the message box instead of showing it here, so the log call
				// below runs without waiting for it.
				Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
								new System.Windows.Threading.DispatcherOperationCallback(delegate
								{
									MessageBox.Show("APPLICATION ERROR. Please give the error logs to the developer", "FMRTE", MessageBoxButton.OK, MessageBoxImage.Error);;
									return null;
								}), null);
				mainFrm.createErrorLog(ex);
			}
		}

		public virtual void load(object ptr)
		{
			try
			{
				MessageBox.Show("Page not loaded. Ptr: " + ptr);
			}
			catch (Exception ex)
			{
				Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
								new System.Windows.Threading.DispatcherOperationCallback(delegate
								{
									MessageBox.Show("APPLICATION ERROR. Please give the error logs to the developer", "FMRTE", MessageBoxButton.OK, MessageBoxImage.Error);;
									return null;
								}), null);
				mainFrm.createErrorLog(ex);
			}
		}

		public virtual void loadWithExtraArg(int ptr, object extra)
		{
		}

		/// <summary>
		/// The default returns an empty string; award_information returns a localized message
		/// instead.
		/// </summary>
		public virtual string save()
		{
			return string.Empty;
		}

		public virtual void unload()
		{
			try
			{
				// Children are emptied before Content is dropped, so bindings are cleared while
				// the elements are still reachable.
				unloadObject(Content);
				Content = null;
			}
			catch (Exception ex)
			{
				Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
								new System.Windows.Threading.DispatcherOperationCallback(delegate
								{
									MessageBox.Show("APPLICATION ERROR. Please give the error logs to the developer", "FMRTE", MessageBoxButton.OK, MessageBoxImage.Error); ;
									return null;
								}), null);
				mainFrm.createErrorLog(ex);
			}
		}

		void unloadObject(object obj)
		{
			try
			{
				// Only a Grid is walked; any other content is left as it is and is only detached
				// by unload.
				if (obj is Grid)
				{
					// Elements of other types are skipped here but are still removed when the
					// Grid's children are cleared after the loop.
					foreach (UIElement a in (obj as Grid).Children)
					{
						if (a is TextBox)
						{
							BindingOperations.ClearBinding((a as TextBox), TextBox.TextProperty);
							(a as TextBox).Text = string.Empty;
							continue;
						}
						if (a is Label)
						{
							BindingOperations.ClearBinding((a as Label), Label.ContentProperty);
							(a as Label).Content = string.Empty;
							continue;
						}
						if (a is GroupBox)
						{
							// A GroupBox is followed only into its Content, which is cleared only
							// if that content is a Grid.
							unloadObject((a as GroupBox).Content);
							continue;
						}
						if (a is Grid)
						{
							unloadObject(a as Grid);
							continue;
						}
						// Items.Clear comes after ItemsSource is set to null, since clearing Items
						// while a source is attached throws.
						if (a is ComboBox)
						{
							(a as ComboBox).ItemsSource = null;
							(a as ComboBox).Items.Clear();
							continue;
						}
						if(a is ListBox)
						{
							(a as ListBox).ItemsSource = null;
							(a as ListBox).Items.Clear();
							continue;
						}
						if (a is CheckBox)
						{
							BindingOperations.ClearBinding((a as CheckBox), CheckBox.IsCheckedProperty);
							continue;
						}
						if (a is System.Windows.Shapes.Rectangle)
						{
							(a as System.Windows.Shapes.Rectangle).Fill = null;
							(a as System.Windows.Shapes.Rectangle).Resources.Clear();
							continue;
						}
					}

					(obj as Grid).Children.Clear();
				}
			}
			catch (Exception ex)
			{
				Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
								new System.Windows.Threading.DispatcherOperationCallback(delegate
								{
									MessageBox.Show("APPLICATION ERROR. Please give the error logs to the developer", "FMRTE", MessageBoxButton.OK, MessageBoxImage.Error);;
									return null;
								}), null);
				mainFrm.createErrorLog(ex);
			}
		}
	}
}
