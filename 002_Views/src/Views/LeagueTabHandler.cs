/*
 * Builds the closable tab for a League. CreateTabs makes one competition view model and fills a
 * nested TabControl with a main sub-tab, plus settings and details sub-tabs when their view-model
 * checks pass. Each sub-tab pairs a page type with a context from that view model, and the nested
 * control becomes the outer tab's content.
 */
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;
using Fmrte.Mvvm.ViewModels.Competitions;

namespace Views;

class LeagueTabHandler : ITabBuilder
{
	public bool Matches(BaseObject obj)
	{
		return obj is League;
	}

	public ClosableTabItem CreateTabs(BaseObject obj)
	{
		// The cast cannot yield null here only if Matches was checked first; CreateTabs assumes the
		// caller did so.
		League league = obj as League;
		CompetitionPageViewModel viewModel = CompetitionViewModelFactory.Invoke(league);

		TabControl tabControl = new TabControl();
		TabControlDockSetter.Invoke(tabControl, (Dock)ArrayTable.GetInt(0));

		TabItem tab = new TabItem();
		tab.Header = SelfHolder558.Invoke(StringTable.Get(23835), StringTable.Get(24319));
		tab.Content = typeof(MainPage2);
		CompetitionLabelUpdater.p(tab, CompetitionMainContext.Invoke(viewModel));
		tabControl.Items.Add(tab);

		if (CompetitionSettingsCheck.Invoke(viewModel))
		{
			tab = new TabItem();
			tab.Header = SelfHolder558.Invoke(StringTable.Get(24267), StringTable.Get(24166));
			tab.Content = typeof(SettingsPage7);
			CompetitionLabelUpdater.p(tab, CompetitionSettingsContext.Invoke(viewModel));
			tabControl.Items.Add(tab);
		}

		if (CompetitionDetailsCheck.Invoke(viewModel))
		{
			tab = new TabItem();
			// Unlike the other headers, this one also takes a flag that is true when ArrayTable
			// entry 1 is nonzero.
			tab.Header = HeaderTextFormatter.Invoke(StringTable.Get(24146), StringTable.Get(24139), ArrayTable.GetInt(1) != 0);
			tab.Content = typeof(DetailPage4);
			CompetitionLabelUpdater.p(tab, CompetitionDetailsContext.Invoke(viewModel));
			tabControl.Items.Add(tab);
		}

		ClosableTabItem result = new ClosableTabItem();
		result.Header = SelfHolder090.Invoke(league);
		result.Content = tabControl;
		TabPageInitializer.p(result, StringTable.Get(24123));
		// The outer tab is tagged with the league itself rather than with a view-model context.
		CompetitionLabelUpdater.p(result, league);
		return result;
	}
}
