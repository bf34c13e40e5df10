/*
 * Turns a Nation into one closable tab whose content is a top-docked TabControl of sub-tabs, each
 * pairing a localized header, a view type as Content and a DataContext. A NationPageViewModel
 * built once from the nation supplies most data contexts, while the formations, tax and transfer
 * pages bind to the Nation itself. Seven sub-tabs are always added and three depend on the data,
 * so the strip holds seven to ten tabs in a fixed order.
 */
using FMRTE_Framework.GameObjects;
using Fmrte.Mvvm.ViewModels.Nations;
using Norvatec.Windows.Wpf.DataTemplates;
using System.Windows.Controls;

namespace Views;

/// <summary>
/// Builds the closable detail tab for a Nation. Callers are expected to check Matches first,
/// because CreateTabs casts without checking the type.
/// </summary>
internal class NationTabProvider : ITabBuilder
{
    public bool Matches(BaseObject obj)
        => obj is Nation;

    public ClosableTabItem CreateTabs(BaseObject obj)
    {
        var nation = obj as Nation;

        var items = new TabControl { TabStripPlacement = Dock.Top };

        // One view model instance feeds every sub-tab below, so all of them read sections of the
        // same page object.
        var page = new NationPageViewModel(nation);

        items.Items.Add(new TabItem
        {
            Header = LocalizationStringMap.GetString(StringTable.Get(22576)),
            Content = typeof(SettingsView),
            DataContext = page.Settings
        });

        var teams = nation!.Teams;
        // The teams tab is skipped when the nation's Teams is null, so every later tab moves up
        // one position.
        if (teams != null)
            items.Items.Add(new TabItem
            {
                Header = LocalizationStringMap.GetString(StringTable.Get(22556)),
                Content = typeof(TeamsPlayersView),
                DataContext = page.NationalTeams
            });

        items.Items.Add(new TabItem
        {
            Header = LocalizationStringMap.GetString(StringTable.Get(23000)),
            Content = typeof(FormationPanel),
            DataContext = page.Officials
        });

        items.Items.Add(new TabItem
        {
            Header = LocalizationStringMap.GetString(StringTable.Get(22913)),
            Content = typeof(FormationsPage),
            DataContext = nation
        });

        items.Items.Add(new TabItem
        {
            Header = LocalizationStringMap.GetString(StringTable.Get(48225)),
            Content = typeof(Norvatec.Views.Teams.StaffMembersView),
            DataContext = page.Staff
        });

        items.Items.Add(new TabItem
        {
            Header = LocalizationStringMap.GetString(StringTable.Get(48194)),
            Content = typeof(ProfilePage2),
            DataContext = page.Profile
        });

        // Like the teams check, this tab and the last one appear only when the page reports a team
        // or a non-null official.
        if (page.HasTeam)
            items.Items.Add(new TabItem
            {
                Header = LocalizationStringMap.GetString(StringTable.Get(48169)),
                Content = typeof(MentalityPanel),
                DataContext = page.Team
            });

        items.Items.Add(new TabItem
        {
            Header = LocalizationStringMap.GetString(StringTable.Get(48631), StringTable.Get(48580)),
            Content = typeof(TaxRulesPage),
            DataContext = nation
        });

        items.Items.Add(new TabItem
        {
            Header = LocalizationStringMap.GetString(StringTable.Get(48589), StringTable.Get(48531)),
            Content = typeof(TransferPreferencesPage),
            DataContext = nation
        });

        if (page.Official != null)
            items.Items.Add(new TabItem
            {
                Header = LocalizationStringMap.GetString(StringTable.Get(48519), StringTable.Get(48492)),
                Content = typeof(FormationPage),
                DataContext = page.Official
            });

        // The outer tab is titled with the nation's name and keeps the Nation as its DataContext,
        // while the sub-tabs bind to their own sections.
        var detail = new ClosableTabItem
        {
            Header = nation.Name,
            Content = items,
            Tag = StringTable.Get(48424),
            DataContext = nation
        };
        return detail;
    }
}
