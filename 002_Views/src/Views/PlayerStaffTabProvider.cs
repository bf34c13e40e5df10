/*
 * Builds the tab for a PlayerStaff, a person shown with both player and staff data. Two view
 * models feed it: a PlayerPageViewModel over the object itself and a StaffPageViewModel over a
 * Staff created from the same MemoryAddress. Thirteen sub-tabs are added unconditionally and three
 * more depend on HasMedia, HasContract and HasForm. The inherited AddScoutingTabs and
 * AddPlayerTabs then append further tabs before the outer ClosableTabItem wraps the strip.
 */
using FMRTE_Framework.GameObjects;
using Fmrte.Mvvm.ViewModels.Players;
using Fmrte.Mvvm.ViewModels.StaffMembers;
using Norvatec.Windows.Wpf.DataTemplates;
using System.Windows.Controls;

namespace Views
{
    /// <summary>
    /// Builds the combined player and staff tab. Matches serves as the type test that
    /// CreateTabs relies on.
    /// </summary>
    internal class PlayerStaffTabProvider : PlayerTabBuilder
    {
        /// <summary>
        /// Overrides the base test so that only PlayerStaff objects are routed here.
        /// </summary>
        public override bool Matches(BaseObject obj)
            => obj is PlayerStaff;

        public override ClosableTabItem CreateTabs(BaseObject obj)
        {
            // This is null for anything but PlayerStaff. In that case the view models are built
            // from null and staff!.DisplayedName throws.
            var staff = obj as PlayerStaff;
            PlayerPageViewModel playerPage = null;
            StaffPageViewModel staffPage;
            ClosableTabItem detail = null;
            var items = new TabControl { TabStripPlacement = Dock.Top };

            playerPage = new PlayerPageViewModel(staff);
            // The staff view model gets a new Staff built from the PlayerStaff's MemoryAddress
            // rather than the PlayerStaff object itself; only the details and info tabs bind to
            // its sections.
            staffPage = new StaffPageViewModel(new Staff(staff.MemoryAddress));

            // Tabs appear in the order added, so player and staff sections interleave: overview
            // and statistics first, then the two staff tabs, then the remaining player sections.
            items.Items.Add(new TabItem
            {
                Header = LocalizationStringMap.GetString(StringTable.Get(22836)),
                Content = typeof(MainPanel2),
                DataContext = playerPage.Overview
            });

            // The three-argument GetString takes a flag read from ArrayTable.GetInt(1) each time a
            // tab is built; the summary tab below passes the same flag.
            items.Items.Add(new TabItem
            {
                Header = LocalizationStringMap.GetString(StringTable.Get(22786), StringTable.Get(22786), ArrayTable.GetInt(1) != 0),
                Content = typeof(SearchPage3),
                DataContext = playerPage.Statistics
            });

            items.Items.Add(new TabItem
            {
                Header = LocalizationStringMap.GetString(StringTable.Get(22797)),
                Content = typeof(MainPanel),
                DataContext = staffPage.Details
            });

            items.Items.Add(new TabItem
            {
                Header = LocalizationStringMap.GetString(StringTable.Get(23262)),
                Content = typeof(MainPage),
                DataContext = staffPage.Info
            });

            // Optional tabs are inserted in place, so when HasMedia is false the summary tab takes
            // its slot; HasContract and HasForm below work the same way.
            if (playerPage.HasMedia)
                items.Items.Add(new TabItem
                {
                    Header = LocalizationStringMap.GetString(StringTable.Get(23207)),
                    Content = typeof(HotKeyDialog),
                    DataContext = playerPage.Media
                });

            items.Items.Add(new TabItem
            {
                Header = LocalizationStringMap.GetString(StringTable.Get(23154), StringTable.Get(23166), ArrayTable.GetInt(1) != 0),
                Content = typeof(SecondPage3),
                DataContext = playerPage.Summary
            });

            if (playerPage.HasContract)
                items.Items.Add(new TabItem
                {
                    Header = LocalizationStringMap.GetString(StringTable.Get(23147)),
                    Content = typeof(AboutPage2),
                    DataContext = playerPage.Contract
                });

            items.Items.Add(new TabItem
            {
                Header = LocalizationStringMap.GetString(StringTable.Get(23538), StringTable.Get(23535)),
                Content = typeof(OptionsPanel),
                DataContext = playerPage.Injuries
            });

            items.Items.Add(new TabItem
            {
                Header = LocalizationStringMap.GetString(StringTable.Get(23106)),
                Content = typeof(ReportPanel),
                DataContext = playerPage.Awards
            });

            items.Items.Add(new TabItem
            {
                Header = LocalizationStringMap.GetString(StringTable.Get(23078)),
                Content = typeof(HelpPanel),
                DataContext = playerPage.Transfers
            });

            items.Items.Add(new TabItem
            {
                Header = LocalizationStringMap.GetString(StringTable.Get(23514)),
                Content = typeof(TransferProposalView),
                DataContext = playerPage.Skills
            });

            if (playerPage.HasForm)
                items.Items.Add(new TabItem
                {
                    Header = LocalizationStringMap.GetString(StringTable.Get(23468)),
                    Content = typeof(PageOne2),
                    DataContext = playerPage.Form
                });

            items.Items.Add(new TabItem
            {
                Header = LocalizationStringMap.GetString(StringTable.Get(23413)),
                Content = typeof(ToolbarPanel),
                DataContext = playerPage.Traits
            });

            items.Items.Add(new TabItem
            {
                Header = LocalizationStringMap.GetString(StringTable.Get(23361)),
                Content = typeof(HotKeyPage2),
                DataContext = playerPage.Career
            });

            items.Items.Add(new TabItem
            {
                Header = LocalizationStringMap.GetString(StringTable.Get(23316)),
                Content = typeof(ProfilePage2),
                DataContext = playerPage.History
            });

            items.Items.Add(new TabItem
            {
                Header = LocalizationStringMap.GetString(StringTable.Get(35277)),
                Content = typeof(PageThree2),
                DataContext = playerPage.Records
            });

            // Scouting tabs read from the player view model and player tabs from the PlayerStaff
            // object. Both calls run after the fixed tabs, so whatever they add sits at the end of
            // the strip.
            AddScoutingTabs(items, playerPage);
            AddPlayerTabs(items, staff);

            // The outer tab takes the displayed name as its header and the PlayerStaff as its
            // DataContext.
            detail = new ClosableTabItem
            {
                Header = staff!.DisplayedName,
                Content = items,
                Tag = StringTable.Get(35214),
                DataContext = staff
            };
            return detail;
        }
    }
}
