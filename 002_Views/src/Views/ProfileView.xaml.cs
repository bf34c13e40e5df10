/*
 * WPF user control code-behind; the constructor only loads its XAML-defined content.
 */
using global::System;
using global::System.Windows;
using global::System.Windows.Controls;
namespace Views
{
	public partial class ProfileView : UserControl
	{
		public ProfileView()
		{
			InitializeComponent();
		}
	}
}
