/*
 * Builds the main window's editor tabs for game objects and tool pages, and handles several
 * toolbar buttons. Each add method casts its boxed argument to a concrete game type, creates the
 * matching page control, wraps it in a CloseableTabItem titled from localized strings (getString)
 * or the object's name, and appends it to mainTabControl. The outer Tag holds the object the tab
 * was opened for, or 0 when there is none. Composite tabs nest a transparent, padded TabControl of
 * sub-pages, whose sub-tabs carry the object's memory address as Tag. The notifications tab is
 * kept in the notificationsTab field and reused while it is still open; the other add methods
 * create a new tab on every call.
 */
using FMRTE_GUI.CustomControls.CloseableTabItem;
using FMRTE_GUI.Pages;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using Slps.ProtectionAttributes;
using System;
using System.Windows;
using System.Windows.Controls;


namespace FMRTE_GUI
{
    /// <summary>
    /// Interaction logic for mainFrm.xaml
    /// </summary>
    partial class mainFrm : Window
    {
        #region Add Objects Tabs
        /// <summary>
        /// Opens a local region tab. The cast throws InvalidCastException if item is not a
        /// LocalRegion. The new tab is appended but not selected here.
        /// </summary>
        private void addLocalRegion(object item)
        {
            LocalRegion lr = (LocalRegion)item;

            int memoryAddress = lr.MemoryAddress;
            localRegion_information lri = new localRegion_information();
            // The header is the localized "<Local_Region_Tab>" text, then " - ", then the region
            // name; the outer Tag keeps the LocalRegion object itself.
            CloseableTabItem ti = new CloseableTabItem() { Header = getString("<Local_Region_Tab>") + " - " + lr.Name, Content = lri, TabImage = CloseableTabItem.TabIcon.None };
            ti.Tag = lr;
            mainTabControl.Items.Add(ti);
        }


        /// <summary>
        /// Builds a weather tab that holds one sub-tab per season of the weather object; an empty
        /// Seasons collection leaves the inner TabControl with no tabs.
        /// </summary>
        private void addWeatherTab(object item)
        {
            Weather weather = (Weather)item;

            int memoryAddress = weather.MemoryAddress;

            // FromScRgb with alpha 0 gives a fully transparent brush, so the outer tab's
            // background shows through; the same transparent brush and 3-unit padding are repeated
            // for every nested TabControl in this file.
            TabControl weatherTabControl = new TabControl { Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromScRgb(0, 255, 255, 255)) };
            weatherTabControl.Padding = new System.Windows.Thickness { Left = 3, Right = 3, Top = 3, Bottom = 3 };
            weatherTabControl.TabStripPlacement = Dock.Top;

            foreach (Season s in weather.Seasons)
            {
                weather_info wi = new FMRTE_GUI.Pages.weather_info();
                // Each season page receives its season type through Extra, while all season
                // sub-tabs share the same weather memory address as their Tag.
                wi.Extra = s.Type;
                // The localization key is built by wrapping the season type, so a type X looks up
                // "<Weather_Season_Tab>X</Weather_Season_Tab>".
                weatherTabControl.Items.Add(new TabItem { Header = getString("<Weather_Season_Tab>" + s.Type + "</Weather_Season_Tab>"), Content = wi, Tag = memoryAddress });
            }


            CloseableTabItem ti = new CloseableTabItem() { Header = getString("<Weather_Tab>") + " - " + weather.Name, Content = weatherTabControl, TabImage = CloseableTabItem.TabIcon.None };
            ti.Tag = weather;
            mainTabControl.Items.Add(ti);
        }

        /// <summary>
        /// The item argument is not used; there is no game object behind this list, so the tab's
        /// Tag is set to 0.
        /// </summary>
        private void addRetireTab(object item)
        {
            retire_list processor = new FMRTE_GUI.Pages.retire_list();
            CloseableTabItem ti = new CloseableTabItem() { Header = getString("<New_Retired_Tab>"), Content = processor, TabImage = CloseableTabItem.TabIcon.None };
            ti.Tag = 0;
            mainTabControl.Items.Add(ti);
        }

        /// <summary>
        /// Same pattern as the retire tab: item is ignored and the Tag is 0.
        /// </summary>
        private void addFutureTransfTab(object item)
        {
            future_transfer_list processor = new FMRTE_GUI.Pages.future_transfer_list();
            CloseableTabItem ti = new CloseableTabItem() { Header = getString("<New_Future_Transfer>"), Content = processor, TabImage = CloseableTabItem.TabIcon.None };
            ti.Tag = 0;
            mainTabControl.Items.Add(ti);
        }

        /// <summary>
        /// Unlike the region and weather tabs, the header here is just the league name, with no
        /// localized prefix.
        /// </summary>
        private void addLeagueTab(object item)
        {
            League league = (League)item;
            int memoryAddress = league.MemoryAddress;

            league_information li = new league_information();
            CloseableTabItem ti = new CloseableTabItem() { Header = league.Name, Content = li, TabImage = CloseableTabItem.TabIcon.None };

            ti.Tag = league;
            mainTabControl.Items.Add(ti);
        }

        /// <summary>
        /// The cast throws if item is not an Award; the award object becomes the tab's Tag.
        /// </summary>
        private void addAwardTab(object item)
        {
            Award award = (Award)item;

            FMRTE_GUI.Pages.award_information li = new FMRTE_GUI.Pages.award_information();
            CloseableTabItem ti = new CloseableTabItem() { Header = award.Name, Content = li, TabImage = CloseableTabItem.TabIcon.None };

            ti.Tag = award;
            mainTabControl.Items.Add(ti);
        }

        /// <summary>
        /// Same single-page pattern for a MediaSource, titled with its name.
        /// </summary>
        private void addMediaSourceTab(object item)
        {
            MediaSource tm = (MediaSource)item;

            FMRTE_GUI.Pages.media_source_information msi = new FMRTE_GUI.Pages.media_source_information();
            CloseableTabItem ti = new CloseableTabItem() { Header = tm.Name, Content = msi, TabImage = CloseableTabItem.TabIcon.None };

            ti.Tag = tm;
            mainTabControl.Items.Add(ti);
        }

        /// <summary>
        /// Same single-page pattern for a City; the city object is stored as the tab's Tag.
        /// </summary>
        private void addCityTab(object item)
        {
            City city = (City)item;
            int memoryAddress = city.MemoryAddress;

            city_information ci = new city_information();
            CloseableTabItem ti = new CloseableTabItem() { Header = city.Name, Content = ci, TabImage = CloseableTabItem.TabIcon.None };

            ti.Tag = city;
            mainTabControl.Items.Add(ti);
        }

        /// <summary>
        /// The contract sub-tab is always added; the relations sub-tab is added only when
        /// RelationsTotal is above 0, so an agent with no relations gets a single sub-tab.
        /// </summary>
        private void addAgentTab(object item)
        {
            Agent role = (Agent)item;
            int memoryAddress = role.MemoryAddress;

            TabControl agentTabControl = new TabControl();
            agentTabControl.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromScRgb(0, 255, 255, 255));
            agentTabControl.Padding = new System.Windows.Thickness { Left = 3, Right = 3, Top = 3, Bottom = 3 };
            agentTabControl.TabStripPlacement = Dock.Top;

            FMRTE_GUI.Pages.agent_Information ci = new agent_Information();
            agentTabControl.Items.Add(new TabItem { Header = getString("<Agent_Contract_Tab>"), Content = ci, Tag = memoryAddress });

            // We just add the relations screen if this agent actually has relations with anyone
            if (role.RelationsTotal > 0)
            {
                relations_screen rs = new relations_screen();
                // The relations page gets the memory address on its own Tag as well as on its
                // TabItem's Tag.
                rs.Tag = memoryAddress;
                agentTabControl.Items.Add(new TabItem { Header = getString("<Relations_Tab>"), Content = rs, Tag = memoryAddress });
            }

            // The header uses DisplayedName rather than Name, and the outer Tag holds the Agent
            // object.
            CloseableTabItem ti = new CloseableTabItem() { Header = role.DisplayedName, Content = agentTabControl, TabImage = CloseableTabItem.TabIcon.None };
            ti.Tag = role;
            mainTabControl.Items.Add(ti);
        }

        private void addOfficialTab(object item)
        {
            Official role = (Official)item;
            int memoryAddress = role.MemoryAddress;

            FMRTE_GUI.Pages.official_information oi = new official_information();
            // This is the one object tab in this file that uses the Staff icon; the other object
            // tabs use TabIcon.None.
            CloseableTabItem ti = new CloseableTabItem() { Header = role.DisplayedName, Content = oi, TabImage = CloseableTabItem.TabIcon.Staff };
            ti.Tag = role;
            mainTabControl.Items.Add(ti);
        }

        /// <summary>
        /// The item parameter is not used, and its null default lets callers omit it. No existing
        /// instance is looked up, so each call adds a new About tab and selects it.
        /// </summary>
        private void addAboutTab(object item = null)
        {
            TabControl aboutTabControl = new TabControl();
            aboutTabControl.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromScRgb(0, 255, 255, 255));
            aboutTabControl.Padding = new System.Windows.Thickness { Left = 3, Right = 3, Top = 3, Bottom = 3 };
            aboutTabControl.TabStripPlacement = Dock.Top;

            editor_information aboutCredits = new editor_information();
            // The credits and helpers sub-tabs are given no Tag.
            aboutTabControl.Items.Add(new TabItem { Header = getString("<Credits_Tab>"), Content = aboutCredits});

            editor_helpers helpers = new editor_helpers();
            aboutTabControl.Items.Add(new TabItem { Header = getString("<Helpers_Tab>"), Content = helpers });

            CloseableTabItem ti = new CloseableTabItem() { Header = getString("<Editor_Information_Tab>"), Content = aboutTabControl, TabImage = CloseableTabItem.TabIcon.None};
            mainTabControl.Items.Add(ti);
            mainTabControl.SelectedItem = ti;
        }

        /// <summary>
        /// Builds the settings tab in this order: general, user clubs, filter, ratings, wonderkid
        /// and freezer. The tab is appended but not selected; FMRTE_Settings_Click selects it
        /// afterwards.
        /// </summary>
        private void addFMRTESettingsTab()
        {
            TabControl optionsTabControl = new TabControl();
            optionsTabControl.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromScRgb(0, 255, 255, 255));
            optionsTabControl.Padding = new System.Windows.Thickness { Left = 3, Right = 3, Top = 3, Bottom = 3 };
            optionsTabControl.TabStripPlacement = Dock.Top;

            wndSettings settingsTabControl = new wndSettings();
            optionsTabControl.Items.Add(new TabItem { Header = getString("<General_Tab>"), Content = settingsTabControl, Tag = 0 });

            wndClubSettings clubsTabControl = new wndClubSettings();
            optionsTabControl.Items.Add(new TabItem { Header = getString("<User_Clubs_Tab>"), Content = clubsTabControl, Tag = 0 });

            wndFilterOptions filterTabControl = new wndFilterOptions();
            optionsTabControl.Items.Add(new TabItem { Header = getString("<Filter_Tab>"), Content = filterTabControl, Tag = 0 });

            TabControl ratingTabControl = new TabControl();
            ratingTabControl.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromScRgb(0, 255, 255, 255));
            ratingTabControl.Padding = new System.Windows.Thickness { Left = 3, Right = 3, Top = 3, Bottom = 3 };
            // The ratings control puts its tab strip on the left, unlike the top-placed strip of
            // the outer options control.
            ratingTabControl.TabStripPlacement = Dock.Left;

            // Creates one rating_settings page per general position, twelve in all, from GK to TS.
            // The variable ratingGK is reused for each, and position is set on each page before it
            // is added.
            rating_settings ratingGK = new rating_settings();
            ratingGK.position = EnumPlayerGeneralPositions.GK;
            ratingTabControl.Items.Add(new TabItem { Header = getString("<Rating_GK_Tab>"), Content = ratingGK, Tag = 0 });

            ratingGK = new rating_settings();
            ratingGK.position = EnumPlayerGeneralPositions.SW;
            ratingTabControl.Items.Add(new TabItem { Header = getString("<Rating_SW_Tab>"), Content = ratingGK, Tag = 0 });

            ratingGK = new rating_settings();
            ratingGK.position = EnumPlayerGeneralPositions.CB;
            ratingTabControl.Items.Add(new TabItem { Header = getString("<Rating_CB_Tab>"), Content = ratingGK, Tag = 0 });

            ratingGK = new rating_settings();
            ratingGK.position = EnumPlayerGeneralPositions.FB;
            ratingTabControl.Items.Add(new TabItem { Header = getString("<Rating_FB_Tab>"), Content = ratingGK, Tag = 0 });

            ratingGK = new rating_settings();
            ratingGK.position = EnumPlayerGeneralPositions.WB;
            ratingTabControl.Items.Add(new TabItem { Header = getString("<Rating_WB_Tab>"), Content = ratingGK, Tag = 0 });

            ratingGK = new rating_settings();
            ratingGK.position = EnumPlayerGeneralPositions.DM;
            ratingTabControl.Items.Add(new TabItem { Header = getString("<Rating_DM_Tab>"), Content = ratingGK, Tag = 0 });
        
            ratingGK = new rating_settings();
            ratingGK.position = EnumPlayerGeneralPositions.M;
            ratingTabControl.Items.Add(new TabItem { Header = getString("<Rating_M_Tab>"), Content = ratingGK, Tag = 0 });

            ratingGK = new rating_settings();
            ratingGK.position = EnumPlayerGeneralPositions.WM;
            ratingTabControl.Items.Add(new TabItem { Header = getString("<Rating_WM_Tab>"), Content = ratingGK, Tag = 0 });

            ratingGK = new rating_settings();
            ratingGK.position = EnumPlayerGeneralPositions.AM;
            ratingTabControl.Items.Add(new TabItem { Header = getString("<Rating_AM_Tab>"), Content = ratingGK, Tag = 0 });

            ratingGK = new rating_settings();
            ratingGK.position = EnumPlayerGeneralPositions.WG;
            ratingTabControl.Items.Add(new TabItem { Header = getString("<Rating_WG_Tab>"), Content = ratingGK, Tag = 0 });

            ratingGK = new rating_settings();
            ratingGK.position = EnumPlayerGeneralPositions.FS;
            ratingTabControl.Items.Add(new TabItem { Header = getString("<Rating_FS_Tab>"), Content = ratingGK, Tag = 0 });

            ratingGK = new rating_settings();
            ratingGK.position = EnumPlayerGeneralPositions.TS;
            ratingTabControl.Items.Add(new TabItem { Header = getString("<Rating_TS_Tab>"), Content = ratingGK, Tag = 0 });
            

            // The nested ratings control is added as the fourth sub-tab of the options control.
            optionsTabControl.Items.Add(new TabItem { Header = getString("<Rating_Tab>"), Content = ratingTabControl, Tag = 0});

            TabControl wonderKidTabControl = new TabControl();
            wonderKidTabControl.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromScRgb(0, 255, 255, 255));
            wonderKidTabControl.Padding = new System.Windows.Thickness { Left = 3, Right = 3, Top = 3, Bottom = 3 };
            // The wonderkid control also uses a left-side tab strip and holds two pages.
            wonderKidTabControl.TabStripPlacement = Dock.Left;

            wonderKidProbabilitiesSettings probs = new wonderKidProbabilitiesSettings();
            wonderKidTabControl.Items.Add(new TabItem { Header = getString("<WonderKid_SbPossibilities_Tab>", "<WonderKid_SbPossibilities_Tab_Header>"), Content = probs, Tag = 0 });

            wonderKidAttributesSettings attsgen = new wonderKidAttributesSettings();
            wonderKidTabControl.Items.Add(new TabItem { Header = getString("<WonderKid_GenAtts_Tab>", "<WonderKid_GenAtts_Tab_Header>"), Content = attsgen, Tag = 0 });

            optionsTabControl.Items.Add(new TabItem { Header = getString("<WonderKid_Tab>", "<WonderKid_Tab_Header>"), Content = wonderKidTabControl, Tag = 0 });

            wnd_FreezerSettings freezerSettings = new wnd_FreezerSettings();
            optionsTabControl.Items.Add(new TabItem { Header = getString("<Freezer_Tab>", "<Freezer_Tab_Tooltip>"), Content = freezerSettings, Tag = 0 });


            // The settings tab is the one tab in this file that uses the Settings icon, and its
            // outer Tag is not set.
            CloseableTabItem ti = new CloseableTabItem() { Header = getString("<Settings_Tab>"), Content = optionsTabControl, TabImage = CloseableTabItem.TabIcon.Settings };
            mainTabControl.Items.Add(ti);
        }

        /// <summary>
        /// Opens the notifications tab, or focuses it if it is already open; the permission check
        /// runs before anything is built.
        /// </summary>
        [Feature("Execute")]
        private void addNotificationsTab()
        {
            // When CheckIfHasPermission returns false, the method returns without adding or
            // selecting any tab.
            if (!CheckIfHasPermission(true, true))
            {
                return;
            }

            // The field may still point to a tab the user has closed. If that tab is no longer in
            // mainTabControl.Items, the reference is cleared so a fresh tab is built, rather than
            // selecting a tab that is not shown.
            if (notificationsTab != null)
            {
                if (!mainTabControl.Items.Contains(notificationsTab))
                {
                    notificationsTab = null;
                }
            }
            
            
            
            if (notificationsTab == null)
            {
                TabControl subscribedTabControl = new TabControl();

                subscribedTabControl.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromScRgb(0, 255, 255, 255));
                subscribedTabControl.Padding = new System.Windows.Thickness { Left = 3, Right = 3, Top = 3, Bottom = 3 };
                subscribedTabControl.TabStripPlacement = Dock.Top;

                NotificationsPage notificationsTabControl = new NotificationsPage();
                subscribedTabControl.Items.Add(new TabItem { Header = getString("<Notifications_Tab>"), Content = notificationsTabControl, Tag = 0 });

                subscribed_events eventsTabControl = new subscribed_events();
                subscribedTabControl.Items.Add(new TabItem { Header = getString("<Subscribed_Events_Tab>"), Content = eventsTabControl, Tag = 0 });

                // The new tab is stored in the field so that later calls can find and reuse it.
                notificationsTab = new CloseableTabItem() { Header = getString("<Notifications_Tab>"), Content = subscribedTabControl, TabImage = CloseableTabItem.TabIcon.None };

                mainTabControl.Items.Add(notificationsTab);
            }
            // Runs on both paths, so a repeated call only brings the existing tab to the front.
            mainTabControl.SelectedItem = notificationsTab;
        }

        #endregion

        #region Button Handlers

        private void FMRTE_Settings_Click(object sender, RoutedEventArgs e)
        {
            addFMRTESettingsTab();
            // The settings tab is appended at the end of Items, so Count - 1 selects the tab just
            // created.
            mainTabControl.SelectedIndex = mainTabControl.Items.Count - 1;
        }
        private void FMRTE_HomePage_Click(object sender, RoutedEventArgs e)
        {
            // Opens the forum page with the system's default handler. Any exception from
            // Process.Start is caught and ignored, so if no handler is available the click has no
            // visible effect.
            try
            {
                System.Diagnostics.Process.Start("http://www.editor-forum.example/forums/index.php?topic=12722.0"); // To Page with downloads
            }
            catch (Exception)
            {

            }
        }

        private void FMRTE_About_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any exception thrown while building the About pages is caught and ignored, so
                // the window stays as it was.
                addAboutTab(null);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The calendar button does nothing but refresh the top date display through updateTopDate.
        /// </summary>
        private void btnCalendar_Click(object sender, RoutedEventArgs e)
        {
            updateTopDate();
        }
        #endregion
    }
}
