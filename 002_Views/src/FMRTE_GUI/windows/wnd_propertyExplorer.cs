using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using FMRTE_GUI.windows;

namespace FMRTE_GUI.windows
{
	internal class wnd_propertyExplorer : Window, IComponentConnector
	{
		internal Image paper_top_left;

		internal Image paper_top_right;

		internal Image paper_top_middle;

		internal Image paper_middle_left;

		internal Image paper_middle_middle;

		internal Image papper_middle_right;

		internal Image paper_bottom_left;

		internal Image paper_bottom_middle;

		internal Image papper_bottom_right;

		internal ListBox listBoxProp;

		internal Button btnOk;

		internal Button btnCancel;

		internal Label lblTitle;

		private bool _contentLoaded;

		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonDown(e);
			DragMove();
		}

		private void btnOk_Click(object sender, RoutedEventArgs e)
		{
			base.DialogResult = true;
		}

		public void loadProps(Type t, string[] hideList, string windowTitle)
		{
			listBoxProp.Items.Clear();
			base.Title = windowTitle;
			lblTitle.Content = windowTitle;
			PropertyInfo[] properties = t.GetProperties();
			foreach (PropertyInfo propertyInfo in properties)
			{
				if (hideList != null)
				{
					if (!hideList.Contains(propertyInfo.Name))
					{
						listBoxProp.Items.Add(propertyInfo.Name);
					}
				}
				else
				{
					listBoxProp.Items.Add(propertyInfo.Name);
				}
			}
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			base.DialogResult = false;
		}

		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (!_contentLoaded)
			{
				_contentLoaded = true;
				Uri resourceLocator = new Uri("/FMRTE_GUI;component/windows/wnd_propertyexplorer.xaml", UriKind.Relative);
				Application.LoadComponent(this, resourceLocator);
			}
		}

		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				paper_top_left = (Image)target;
				break;
			case 2:
				paper_top_right = (Image)target;
				break;
			case 3:
				paper_top_middle = (Image)target;
				break;
			case 4:
				paper_middle_left = (Image)target;
				break;
			case 5:
				paper_middle_middle = (Image)target;
				break;
			case 6:
				papper_middle_right = (Image)target;
				break;
			case 7:
				paper_bottom_left = (Image)target;
				break;
			case 8:
				paper_bottom_middle = (Image)target;
				break;
			case 9:
				papper_bottom_right = (Image)target;
				break;
			case 10:
				listBoxProp = (ListBox)target;
				break;
			case 11:
				btnOk = (Button)target;
				btnOk.Click += btnOk_Click;
				break;
			case 12:
				btnCancel = (Button)target;
				btnCancel.Click += btnCancel_Click;
				break;
			case 13:
				lblTitle = (Label)target;
				break;
			default:
				_contentLoaded = true;
				break;
			}
		}
	}
}
