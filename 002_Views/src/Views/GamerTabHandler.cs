/*
 * Builds the closable editor tab for a Gamer. Matches accepts only Gamer objects, and CreateTabs
 * makes one view model and fills a nested TabControl with sub-tabs, each pairing a page type with
 * a context taken from that view model. The confirm, profile, detail and page-three sub-tabs are
 * always added, the hot-key sub-tab depends on a view-model check, and the licensed sub-tab
 * depends on the Premium feature. The nested control becomes the content of the returned outer
 * tab.
 */
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;
using Fmrte.Licensing;
using Fmrte.Mvvm.ViewModels.Gamers;

namespace Views;

class GamerTabHandler : ITabBuilder
{
	public bool Matches(BaseObject obj)
	{
		return obj is Gamer;
	}

	public ClosableTabItem CreateTabs(BaseObject obj)
	{
		Gamer gamer = obj as Gamer;
		// One view model feeds every sub-tab's context, so all pages work on the same gamer state.
		GamerPageViewModel viewModel = GamerViewModelFactory.Invoke(gamer);

		TabControl tabControl = new TabControl();
		TabControlDockSetter.Invoke(tabControl, (Dock)ArrayTable.GetInt(0));

		TabItem tab = new TabItem();
		tab.Header = CategoryNameResolver.p(StringTable.Get(24445));
		// Content holds the page type, not an instance.
		tab.Content = typeof(ConfirmPage);
		CompetitionLabelUpdater.p(tab, GamerConfirmContext.Invoke(viewModel));
		tabControl.Items.Add(tab);

		if (GamerHotKeyCheck.Invoke(viewModel))
		{
			tab = new TabItem();
			tab.Header = CategoryNameResolver.p(StringTable.Get(24343));
			tab.Content = typeof(HotKeyDialog);
			CompetitionLabelUpdater.p(tab, GamerHotKeyContext.Invoke(viewModel));
			tabControl.Items.Add(tab);
		}

		// Added only when the current license state grants Premium.
		if (LicenseFeatureCheck.Invoke(LicenseStateProvider.Invoke(), LicenseFeature.Premium))
		{
			tab = new TabItem();
			tab.Header = SelfHolder558.Invoke(StringTable.Get(22753), StringTable.Get(22706));
			tab.Content = typeof(LicensedPage);
			CompetitionLabelUpdater.p(tab, GamerLicensedContext.Invoke(viewModel));
			tabControl.Items.Add(tab);
		}

		tab = new TabItem();
		tab.Header = CategoryNameResolver.p(StringTable.Get(21980));
		tab.Content = typeof(ProfilePage2);
		CompetitionLabelUpdater.p(tab, GamerProfileContext.Invoke(viewModel));
		tabControl.Items.Add(tab);

		tab = new TabItem();
		tab.Header = CategoryNameResolver.p(StringTable.Get(49130));
		tab.Content = typeof(DetailPanel);
		CompetitionLabelUpdater.p(tab, GamerDetailContext.Invoke(viewModel));
		tabControl.Items.Add(tab);

		tab = new TabItem();
		tab.Header = CategoryNameResolver.p(StringTable.Get(49046));
		tab.Content = typeof(PageThree2);
		CompetitionLabelUpdater.p(tab, GamerPageThreeContext.Invoke(viewModel));
		tabControl.Items.Add(tab);

		ClosableTabItem result = new ClosableTabItem();
		result.Header = TabTitleResolver.Invoke(gamer);
		result.Content = tabControl;
		TabPageInitializer.p(result, StringTable.Get(22262));
		// The outer tab is tagged with the gamer itself, while the sub-tabs get view-model
		// contexts.
		CompetitionLabelUpdater.p(result, gamer);
		return result;
	}
}
