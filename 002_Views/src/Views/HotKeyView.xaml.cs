using System.Windows.Controls;

namespace Views;

internal partial class HotKeyView
	: UserControl, IView
{
	/// <summary>
	/// InitializeComponent loads the XAML markup before the view is used.
	/// </summary>
	public HotKeyView()
	{
		InitializeComponent();
	}
}
