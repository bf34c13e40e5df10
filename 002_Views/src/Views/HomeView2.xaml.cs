/*
 * A plain user control that only loads its markup-defined content.
 */
using System.Windows.Controls;

namespace Views;

public partial class HomeView2
	: UserControl
{
	public HomeView2()
	{
		InitializeComponent();
	}
}
