/*
 * Builds the closable tab for a Weather object. Its inner left-docked tab control gets one
 * WeatherSettingsPage tab per season, in enumeration order, and each tab takes the weather and
 * that season's type as data. The ITabBuilder members forward to MatchesWeather and
 * CreateSeasonTabs.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;

namespace Views;

internal class WeatherTabBuilder : ITabBuilder
{
	public bool MatchesWeather(BaseObject item)
	{
		return item is Weather;
	}

	public ClosableTabItem CreateSeasonTabs(BaseObject item)
	{
		Weather weather = item as Weather;
		TabControl tabControl = TabControlFactory.p();
		TabControlDockSetter.p(tabControl, Dock.Left);

		List<Season>.Enumerator enumerator = cih.p(SeasonProvider.p(weather));
		try
		{
			// The struct enumerator is passed by ref, so cij and cii act on the same copy. The
			// finally disposes it even if building a tab throws.
			while (cij.p(ref enumerator))
			{
				Season season = cii.p(ref enumerator);
				ItemCollection items = ItemsAccessor.p(tabControl);
				TabItem tab = TabItemFactory.p();
				SeasonType seasonType = SeasonTypeProvider.p(season);
				HeaderSetter.p(tab, CategoryNameResolver.p(SelfHolder531.p(StringTable.Get(40564), seasonType.ToString(), StringTable.Get(40540))));
				ContentSetter.p(tab, TypeHandleResolver.p(typeof(WeatherSettingsPage).TypeHandle));
				CompetitionLabelUpdater.p(tab, new object[]
				{
					weather,
					SeasonTypeProvider.p(season)
				});
				ItemAdder.p(items, tab);
			}
		}
		finally
		{
			enumerator.Dispose();
		}

		// With no seasons, the inner control stays empty but the outer tab is still returned.
		ClosableTabItem result = TabItemModelFactory.p();
		HeaderSetter.p(result, SelfHolder135.p(weather));
		ContentSetter.p(result, tabControl);
		TabPageInitializer.p(result, StringTable.Get(40515));
		CompetitionLabelUpdater.p(result, weather);
		return result;
	}

	bool ITabBuilder.Matches(BaseObject item) => MatchesWeather(item);

	ClosableTabItem ITabBuilder.CreateTabs(BaseObject item) => CreateSeasonTabs(item);
}
