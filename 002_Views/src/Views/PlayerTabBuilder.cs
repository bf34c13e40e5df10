/*
 * Builds the tabbed editor page for a player or staff object. Matches decides, from the object's
 * type and a table value, whether this builder handles the object. CreateTabs wraps one
 * PlayerPageViewModel in a TabControl of tabs. Each tab pairs a header string with a view type as
 * its Content, and most get a DataContext made by a factory from that shared page view model. Some
 * tabs are added only when a check on the view model or a license feature passes. The scouting
 * group and the chart group are appended last, and the result is returned inside a
 * ClosableTabItem.
 */
using FMRTE_Framework.GameObjects;
using Fmrte.Licensing;
using Fmrte.Mvvm.ViewModels.Players;
using System.Windows.Controls;

namespace Views;

internal class PlayerTabBuilder : ITabBuilder
{
    /// <summary>
    /// Virtual, so a subclass can change which objects this builder claims. The result depends on
    /// ArrayTable.GetInt(0) as well as on the type, so the same object can match or not depending
    /// on that table entry.
    /// </summary>
    public virtual bool Matches(BaseObject viewModel)
    {
        // A non-Player object matches exactly when the table entry is nonzero, so this builder is
        // not limited to Player instances.
        if (!(viewModel is Player))
            return ArrayTable.GetInt(0) != 0;
        // For a Player, a PlayerStaff maps to 1 and any other Player maps to 0, and that number
        // must equal the table entry. A plain Player and a PlayerStaff therefore never both match
        // under the same entry.
        return (viewModel is PlayerStaff ? 1 : 0) == ArrayTable.GetInt(0);
    }

    public virtual ClosableTabItem CreateTabs(BaseObject viewModel)
    {
        Player player;
        PlayerPageViewModel pageViewModel;
        TabControl tabControl;

        // The "as" cast gives null when the object is not a Player, and that null then reaches the
        // page view model, the attributes tab and the title resolver below.
        player = viewModel as Player;
        // One page view model is created per call and handed to every tab factory, so all tabs of
        // this page share its state.
        pageViewModel = new PlayerPageViewModel(player);
        tabControl = new TabControl();
        // Sets, from a table entry cast to Dock, where this tab control docks when its parent is a
        // DockPanel.
        DockPanel.SetDock(tabControl, (Dock)ArrayTable.GetInt(0));

        // Tabs appear in the order they are added. Content is a view Type rather than an instance,
        // and the DataContext is the model built from the shared page view model.
        tabControl.Items.Add(new TabItem()
        {
            Header = CategoryNameResolver.p(StringTable.Get(35364)),
            Content = typeof(MainPanel2),
            DataContext = PlayerPageModelFactory2.Invoke(pageViewModel)
        });

        // This header comes from HeaderTextResolver with two strings and a flag derived from
        // ArrayTable.GetInt(1), unlike the single-string headers; here both string ids are the
        // same.
        tabControl.Items.Add(new TabItem()
        {
            Header = HeaderTextResolver.Invoke(StringTable.Get(35826), StringTable.Get(35826), ArrayTable.GetInt(1) != 0),
            Content = typeof(SearchPage3),
            DataContext = PlayerStatsModelFactory.Invoke(pageViewModel)
        });

        // Added only when PlayerLookup accepts the page view model. A skipped tab leaves no gap,
        // so the later tabs move one place forward.
        if (PlayerLookup.Invoke(pageViewModel))
        {
            tabControl.Items.Add(new TabItem()
            {
                Header = CategoryNameResolver.p(StringTable.Get(35837)),
                Content = typeof(HotKeyDialog),
                DataContext = PlayerMediaModelFactory.Invoke(pageViewModel)
            });
        }

        tabControl.Items.Add(new TabItem()
        {
            Header = HeaderTextResolver.Invoke(StringTable.Get(35784), StringTable.Get(35764), ArrayTable.GetInt(1) != 0),
            Content = typeof(SecondPage3),
            DataContext = PlayerSummaryModelFactory.Invoke(pageViewModel)
        });

        // Added only when PlayerHasContractChecker accepts the page view model.
        if (PlayerHasContractChecker.Invoke(pageViewModel))
        {
            tabControl.Items.Add(new TabItem()
            {
                Header = CategoryNameResolver.p(StringTable.Get(35745)),
                Content = typeof(AboutPage2),
                DataContext = PlayerNotesModelFactory.Invoke(pageViewModel)
            });
        }

        // The license is fetched from LicenseProvider at this point, and the tab appears only when
        // it grants AdvancedTabs.
        if (FeatureChecker.Invoke(LicenseProvider.Invoke(), LicenseFeature.AdvancedTabs))
        {
            tabControl.Items.Add(new TabItem()
            {
                Header = SelfHolder558.Invoke(StringTable.Get(35736), StringTable.Get(35701)),
                Content = typeof(OptionsPanel),
                DataContext = PlayerInjuryModelFactory.Invoke(pageViewModel)
            });
        }

        // Conditional on PlayerFlagChecker2; like the other checks it is evaluated once, when the
        // page is built.
        if (PlayerFlagChecker2.Invoke(pageViewModel))
        {
            tabControl.Items.Add(new TabItem()
            {
                Header = SelfHolder558.Invoke(StringTable.Get(35680), StringTable.Get(35652)),
                Content = typeof(NotesPage),
                DataContext = PlayerNotesTabModelFactory.Invoke(pageViewModel)
            });
        }

        // Conditional on PlayerFlagChecker3.
        if (PlayerFlagChecker3.Invoke(pageViewModel))
        {
            tabControl.Items.Add(new TabItem()
            {
                Header = CategoryNameResolver.p(StringTable.Get(35642)),
                Content = typeof(ThirdPage2),
                DataContext = PlayerThirdPageModelFactory.Invoke(pageViewModel)
            });
        }

        tabControl.Items.Add(new TabItem()
        {
            Header = CategoryNameResolver.p(StringTable.Get(35590)),
            Content = typeof(ReportPanel),
            DataContext = PlayerAwardsModelFactory.Invoke(pageViewModel)
        });

        tabControl.Items.Add(new TabItem()
        {
            Header = CategoryNameResolver.p(StringTable.Get(33980)),
            Content = typeof(HelpPanel),
            DataContext = PlayerTransferModelFactory.Invoke(pageViewModel)
        });

        tabControl.Items.Add(new TabItem()
        {
            Header = CategoryNameResolver.p(StringTable.Get(34026)),
            Content = typeof(TransferProposalView),
            DataContext = PlayerSkillModelFactory.Invoke(pageViewModel)
        });

        // Conditional on PlayerFlagChecker, which is separate from the two numbered checkers
        // above.
        if (PlayerFlagChecker.Invoke(pageViewModel))
        {
            tabControl.Items.Add(new TabItem()
            {
                Header = CategoryNameResolver.p(StringTable.Get(33928)),
                Content = typeof(PageOne2),
                DataContext = PlayerFormModelFactory.Invoke(pageViewModel)
            });
        }

        // Needs the AttributeEditing license feature. Unlike the other tabs, this one binds
        // straight to the Player instead of to a factory-made model.
        if (FeatureChecker.Invoke(LicenseProvider.Invoke(), LicenseFeature.AttributeEditing))
        {
            tabControl.Items.Add(new TabItem()
            {
                Header = CategoryNameResolver.p(StringTable.Get(33873)),
                Content = typeof(PlayerAttributesPage),
                DataContext = player
            });
        }

        tabControl.Items.Add(new TabItem()
        {
            Header = CategoryNameResolver.p(StringTable.Get(33871)),
            Content = typeof(ToolbarPanel),
            DataContext = PlayerTraitModelFactory.Invoke(pageViewModel)
        });

        tabControl.Items.Add(new TabItem()
        {
            Header = CategoryNameResolver.p(StringTable.Get(34143)),
            Content = typeof(HotKeyPage2),
            DataContext = PlayerCareerModelFactory.Invoke(pageViewModel)
        });

        tabControl.Items.Add(new TabItem()
        {
            Header = CategoryNameResolver.p(StringTable.Get(34191)),
            Content = typeof(ProfilePage2),
            DataContext = PlayerCareerModelFactory2.Invoke(pageViewModel)
        });

        tabControl.Items.Add(new TabItem()
        {
            Header = CategoryNameResolver.p(StringTable.Get(34238)),
            Content = typeof(PageThree2),
            DataContext = PlayerRecordModelFactory.Invoke(pageViewModel)
        });

        // Scouting is added before the charts, so these two groups are the last two tabs, after
        // every conditional tab.
        AddScoutingTabs(tabControl, pageViewModel);
        AddPlayerTabs(tabControl, player);

        // The outer closable page takes its title from the player and hosts the inner tab control.
        // It is passed through TabPageInitializer with a string before its DataContext is set to
        // the player.
        ClosableTabItem page = new ClosableTabItem();
        page.Header = TabTitleResolver.Invoke(player);
        page.Content = tabControl;
        TabPageInitializer.p(page, StringTable.Get(34245));
        page.DataContext = player;
        return page;
    }

    /// <summary>
    /// Groups nine chart tabs into their own nested TabControl. Each tab shows ChartPage with a
    /// parameter array that pairs the player with a statistic code read from ArrayTable. Protected
    /// static, so subclasses can reuse it.
    /// </summary>
    protected static void AddPlayerTabs(TabControl tabControl, Player player)
    {
        TabControl chartTabControl = new TabControl();
        ChartPage chartPage = ChartPageFactory.Invoke();

        chartTabControl.Items.Add(new TabItem()
        {
            Header = CategoryNameResolver.p(StringTable.Get(33110)),
            Content = typeof(ChartPage),
            DataContext = CreateChartParameters(player, ArrayTable.GetInt(1))
        });

        chartTabControl.Items.Add(new TabItem()
        {
            Header = CategoryNameResolver.p(StringTable.Get(33063)),
            Content = typeof(ChartPage),
            DataContext = CreateChartParameters(player, ArrayTable.GetInt(5))
        });

        chartTabControl.Items.Add(new TabItem()
        {
            Header = CategoryNameResolver.p(StringTable.Get(33205)),
            Content = typeof(ChartPage),
            DataContext = CreateChartParameters(player, ArrayTable.GetInt(4))
        });

        chartTabControl.Items.Add(new TabItem()
        {
            Header = CategoryNameResolver.p(StringTable.Get(32802)),
            Content = typeof(ChartPage),
            DataContext = CreateChartParameters(player, ArrayTable.GetInt(9))
        });

        chartTabControl.Items.Add(new TabItem()
        {
            Header = CategoryNameResolver.p(StringTable.Get(33529)),
            Content = typeof(ChartPage),
            DataContext = CreateChartParameters(player, ArrayTable.GetInt(12))
        });

        chartTabControl.Items.Add(new TabItem()
        {
            Header = CategoryNameResolver.p(StringTable.Get(33479)),
            Content = typeof(ChartPage),
            DataContext = CreateChartParameters(player, ArrayTable.GetInt(8))
        });

        chartTabControl.Items.Add(new TabItem()
        {
            Header = CategoryNameResolver.p(StringTable.Get(33266)),
            Content = typeof(ChartPage),
            DataContext = CreateChartParameters(player, ArrayTable.GetInt(16))
        });

        chartTabControl.Items.Add(new TabItem()
        {
            Header = CategoryNameResolver.p(StringTable.Get(33237)),
            Content = typeof(ChartPage),
            DataContext = CreateChartParameters(player, ArrayTable.GetInt(15))
        });

        chartTabControl.Items.Add(new TabItem()
        {
            Header = CategoryNameResolver.p(StringTable.Get(33434)),
            Content = typeof(ChartPage),
            DataContext = CreateChartParameters(player, ArrayTable.GetInt(6))
        });

        chartPage.DataContext = player;

        // The chart group is added as one outer tab whose DataContext is the player; its content
        // is the nested tab control itself, not a view type.
        tabControl.Items.Add(new TabItem()
        {
            Header = CategoryNameResolver.p(StringTable.Get(33155)),
            Content = chartTabControl,
            DataContext = player
        });
    }

    /// <summary>
    /// Packs the player and the statistic into an object array sized by ArrayTable.GetInt(5), at
    /// the indices given by GetInt(0) and GetInt(1). Both indices must be below that size, or the
    /// assignment throws IndexOutOfRangeException.
    /// </summary>
    private static object[] CreateChartParameters(Player player, int statistic)
    {
        object[] parameters = new object[ArrayTable.GetInt(5)];
        parameters[ArrayTable.GetInt(0)] = player;
        parameters[ArrayTable.GetInt(1)] = statistic;
        return parameters;
    }

    /// <summary>
    /// Builds the nested scouting group with two ratings tabs over the page view model's
    /// ScoutingInformation.
    /// </summary>
    protected static void AddScoutingTabs(TabControl tabControl, PlayerPageViewModel pageViewModel)
    {
        TabControl scoutingTabControl = new TabControl();

        // The nested conditional gives a null DataContext when either the page view model or its
        // ScoutingInformation is null, so the tab is still added but has no model. Otherwise a new
        // view model wraps the scouting data.
        scoutingTabControl.Items.Add(new TabItem()
        {
            Header = CategoryNameResolver.p(StringTable.Get(40112)),
            Content = typeof(ItemPage),
            DataContext = pageViewModel == null
                          ? null
                          : pageViewModel.ScoutingInformation == null
                          ? null
                          : new GeneralPositionsRatingsViewModel(pageViewModel.ScoutingInformation)
        });

        // Each ratings tab gets its own view model instance, and both wrap the same
        // ScoutingInformation.
        scoutingTabControl.Items.Add(new TabItem()
        {
            Header = CategoryNameResolver.p(StringTable.Get(40064)),
            Content = typeof(SettingsPanel2),
            DataContext = pageViewModel == null
                          ? null
                          : pageViewModel.ScoutingInformation == null
                          ? null
                          : new PlayerPositionRatingsViewModel(pageViewModel.ScoutingInformation)
        });

        // No DataContext is set on this outer tab, so through WPF inheritance it takes the
        // DataContext of the tab control it is added to.
        tabControl.Items.Add(new TabItem()
        {
            Header = CategoryNameResolver.p(StringTable.Get(40019)),
            Content = scoutingTabControl
        });
    }
}
