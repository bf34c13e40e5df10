/*
 * Help user control code-behind that only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace Views;

public partial class HelpPage : UserControl
{
	public HelpPage()
	{
		InitializeComponent();
	}
}
