/*
 * Builds a single-page closable tab for a LocalRegion, with the CityPage type as content and a
 * header derived from the region; CreateTabs assumes Matches returned true.
 */
using FMRTE_Framework.GameObjects;

namespace Views;

class LocalRegionTabHandler : ITabBuilder
{
	public bool Matches(BaseObject obj)
	{
		return obj is LocalRegion;
	}

	public ClosableTabItem CreateTabs(BaseObject obj)
	{
		LocalRegion region = obj as LocalRegion;

		ClosableTabItem result = new ClosableTabItem();
		result.Header = SelfHolder133.Invoke(region);
		result.Content = typeof(CityPage);
		TabPageInitializer.p(result, StringTable.Get(22641));
		CompetitionLabelUpdater.p(result, region);
		return result;
	}
}
