/*
 * Builds the closable tab for a staff member that is not a Gamer. Inside it is a left-docked tab
 * control with one page per section. Every page gets its data from one StaffPageViewModel made for
 * that staff member. Three pages are added only under a condition: two depend on flags from the
 * view model, and one depends on the current user holding LicenseFeature.Ai. So the inner control
 * has 7 tabs when all three conditions are false and 10 when all are true.
 */
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;
using Fmrte.Licensing;
using Fmrte.Mvvm.ViewModels.StaffMembers;

namespace Views;

internal class StaffTabBuilder : ITabBuilder
{
	/// <summary>
	/// True only for a Staff that is not also a Gamer; any other BaseObject, and null, gives false.
	/// </summary>
	public bool Matches(BaseObject item)
	{
		return item is Staff && !(item is Gamer);
	}

	public ClosableTabItem CreateTabs(BaseObject item)
	{
		// Precondition: Matches must hold for item. For any other item the as-cast yields null,
		// and that null is passed on to StaffPageViewModelFactory and TabTitleResolver.
		Staff staff = item as Staff;
		TabControl tabControl = TabControlFactory.p();
		TabControlDockSetter.p(tabControl, Dock.Left);
		StaffPageViewModel viewModel = StaffPageViewModelFactory.p(staff);

		// Each page follows the same steps: create a tab item, set its header, set its content
		// from the page type's handle, attach its data, then append it. The order of these blocks
		// is the order of the tabs.
		ItemCollection items = ItemsAccessor.p(tabControl);
		TabItem tab = TabItemFactory.p();
		HeaderSetter.p(tab, CategoryNameResolver.p(StringTable.Get(22368)));
		ContentSetter.p(tab, TypeHandleResolver.p(typeof(MainPanel).TypeHandle));
		CompetitionLabelUpdater.p(tab, StaffPageModelFactory2.p(viewModel));
		ItemAdder.p(items, tab);

		// The hot-key page is added only when cfx gives true for this view model.
		bool showHotKeyTab = cfx.p(viewModel);
		if (showHotKeyTab)
		{
			items = ItemsAccessor.p(tabControl);
			tab = TabItemFactory.p();
			HeaderSetter.p(tab, CategoryNameResolver.p(StringTable.Get(22349)));
			ContentSetter.p(tab, TypeHandleResolver.p(typeof(HotKeyDialog).TypeHandle));
			CompetitionLabelUpdater.p(tab, cfy.p(viewModel));
			ItemAdder.p(items, tab);
		}

		items = ItemsAccessor.p(tabControl);
		tab = TabItemFactory.p();
		// Unlike the other headers, which come from CategoryNameResolver, this one comes from
		// PromptService with two string-table entries and true.
		HeaderSetter.p(tab, PromptService.p(StringTable.Get(20713), StringTable.Get(20693), true));
		ContentSetter.p(tab, TypeHandleResolver.p(typeof(SecondPage3).TypeHandle));
		CompetitionLabelUpdater.p(tab, cid.p(viewModel));
		ItemAdder.p(items, tab);

		// This page depends on the licence, not on the view model.
		if (CurrentUser.p(UserContext.p(), LicenseFeature.Ai))
		{
			items = ItemsAccessor.p(tabControl);
			tab = TabItemFactory.p();
			HeaderSetter.p(tab, SelfHolder558.p(StringTable.Get(20668), StringTable.Get(20542)));
			ContentSetter.p(tab, TypeHandleResolver.p(typeof(LicensedPage).TypeHandle));
			CompetitionLabelUpdater.p(tab, cfz.p(viewModel));
			ItemAdder.p(items, tab);
		}

		items = ItemsAccessor.p(tabControl);
		tab = TabItemFactory.p();
		HeaderSetter.p(tab, CategoryNameResolver.p(StringTable.Get(32917)));
		ContentSetter.p(tab, TypeHandleResolver.p(typeof(MainPage).TypeHandle));
		CompetitionLabelUpdater.p(tab, StaffInfoModelFactory.p(viewModel));
		ItemAdder.p(items, tab);

		items = ItemsAccessor.p(tabControl);
		tab = TabItemFactory.p();
		HeaderSetter.p(tab, CategoryNameResolver.p(StringTable.Get(40217)));
		ContentSetter.p(tab, TypeHandleResolver.p(typeof(ListPage).TypeHandle));
		CompetitionLabelUpdater.p(tab, cie.p(viewModel));
		ItemAdder.p(items, tab);

		items = ItemsAccessor.p(tabControl);
		tab = TabItemFactory.p();
		HeaderSetter.p(tab, CategoryNameResolver.p(StringTable.Get(40299)));
		ContentSetter.p(tab, TypeHandleResolver.p(typeof(ProfilePage2).TypeHandle));
		CompetitionLabelUpdater.p(tab, cga.p(viewModel));
		ItemAdder.p(items, tab);

		items = ItemsAccessor.p(tabControl);
		tab = TabItemFactory.p();
		HeaderSetter.p(tab, CategoryNameResolver.p(StringTable.Get(40242)));
		ContentSetter.p(tab, TypeHandleResolver.p(typeof(DetailPanel).TypeHandle));
		CompetitionLabelUpdater.p(tab, cgb.p(viewModel));
		ItemAdder.p(items, tab);

		bool showPageOneTab = cif.p(viewModel);
		if (showPageOneTab)
		{
			items = ItemsAccessor.p(tabControl);
			tab = TabItemFactory.p();
			HeaderSetter.p(tab, CategoryNameResolver.p(StringTable.Get(40661)));
			ContentSetter.p(tab, TypeHandleResolver.p(typeof(PageOne2).TypeHandle));
			CompetitionLabelUpdater.p(tab, cig.p(viewModel));
			ItemAdder.p(items, tab);
		}

		items = ItemsAccessor.p(tabControl);
		tab = TabItemFactory.p();
		HeaderSetter.p(tab, CategoryNameResolver.p(StringTable.Get(40638)));
		ContentSetter.p(tab, TypeHandleResolver.p(typeof(PageThree2).TypeHandle));
		CompetitionLabelUpdater.p(tab, cgc.p(viewModel));
		ItemAdder.p(items, tab);

		// The outer tab's data is the staff member itself, not the view model.
		ClosableTabItem result = TabItemModelFactory.p();
		HeaderSetter.p(result, TabTitleResolver.p(staff));
		ContentSetter.p(result, tabControl);
		TabPageInitializer.p(result, StringTable.Get(40581));
		CompetitionLabelUpdater.p(result, staff);
		return result;
	}
}
