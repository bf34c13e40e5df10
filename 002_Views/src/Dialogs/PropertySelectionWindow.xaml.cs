/*
 * Shows a dialog that lists the names of a type's public properties, leaving out any excluded
 * names. OK closes it with true and Cancel with false.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;

namespace Dialogs
{
	internal sealed partial class PropertySelectionWindow : Window
	{
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			base.OnMouseLeftButtonDown(e);
			DragMove();
		}

		private void OkButton_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
		}

		public void PopulateProperties(Type type, string[] excludedNames, string title)
		{
			// Clearing first means repeated calls do not duplicate entries. A null excludedNames
			// keeps every property, and names are added in the order GetProperties returns them.
			PropertyListBox.Items.Clear();
			Title = title;
			TypeNameLabel.Content = title;
			PropertyInfo[] properties = type.GetProperties();
			for (int i = 0; i < properties.Length; i++)
			{
				PropertyInfo propertyInfo = properties[i];
				if (excludedNames != null)
				{
					if (!excludedNames.Contains(propertyInfo.Name))
					{
						PropertyListBox.Items.Add(propertyInfo.Name);
					}
				}
				else
				{
					PropertyListBox.Items.Add(propertyInfo.Name);
				}
			}
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}
	}
}
