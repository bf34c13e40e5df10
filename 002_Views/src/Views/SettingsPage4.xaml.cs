/*
 * Settings user control code-behind that only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace Views;

public partial class SettingsPage4 : UserControl
{
	public SettingsPage4()
	{
		InitializeComponent();
	}
}
