/*
 * Search user control code-behind whose filter-button click hands a value derived from
 * FilterButton, together with this page, to further calls.
 */
using System.Windows;
using System.Windows.Controls;

namespace Views;

public partial class SearchPage4 : UserControl
{
	public SearchPage4()
	{
		InitializeComponent();
	}

	private void FilterButton_Click(object sender, RoutedEventArgs e)
	{
		// A null result skips both calls below.
		if (ButtonAccessor.p(FilterButton) != null)
		{
			EventSubscriber.p(ButtonAccessor.p(FilterButton), this);
			ButtonEnabler.p(ButtonAccessor.p(FilterButton), true);
		}
	}
}
