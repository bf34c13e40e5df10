/*
 * WPF user control code-behind; the constructor only loads its XAML-defined content.
 */
using global::System.Windows;
using global::System.Windows.Controls;
namespace Views
{
	public partial class SearchView : UserControl
	{
		public SearchView()
		{
			InitializeComponent();
		}
	}
}
