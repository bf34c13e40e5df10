/*
 * Handles the main window's skin and language loading, its toolbar buttons, the search-options
 * popup and the creation of its top-level tabs. Skin and language changes swap resource
 * dictionaries and XmlDataProvider sources, so anything bound to those resources picks up the new
 * skin brushes or strings. Most tool buttons check gameLoaded first and show a localized notice
 * when no game is loaded. The search checkboxes mirror FMRTESettings.Config: they are read from it
 * on load, written back on click and saved when the window closes. New tabs are appended to
 * mainTabControl, and several callers select the last index on the assumption that the new tab
 * went to the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Media.Animation;
using WelnoRia.CustomControls.CloseableTabItem;
using WelnoRia.CustomControls;
using System.Reflection;
using FMRTE_Framework.Settings;
using FMRTE_Framework.Scout;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.DataManagment;
using WelnoRia.Pages;
using System.Windows.Threading;
using System.Diagnostics;
using FMRTE_Framework.GameInterface;

namespace WelnoRia
{
    public partial class mainFrm : Window
    {
        #region Load
        /// <summary>
        /// Loads the current theme's Skin.xaml as a new ResourceDictionary, replaces the previously
        /// merged skin with it, and then refreshes the cached profile attribute brushes. Any
        /// failure, including one in the fallback load, goes to createErrorLog instead of
        /// propagating.
        /// </summary>
        public void reloadSkin()
        {
            try
            {
                Uri skin = null;
                ResourceDictionary skinDic = new ResourceDictionary();
                try
                {
                    // The siteoforigin scheme resolves against the folder the application was
                    // started from, so skins are loose files next to the program rather than
                    // embedded resources.
                    skin = new Uri("pack://siteoforigin:,,,/" + CurrentThemePath + "/Skin.xaml", UriKind.Absolute);
                    skinDic.Source = skin;
                }
                catch (Exception)
                {
                    // On a failed load, the configured skin name is switched to Default_Dark and
                    // the Uri is built again from CurrentThemePath; if this second attempt also
                    // throws, the outer catch logs it.
                    FMRTESettings.Config.SkinInUse = "Default_Dark";
                    skin = new Uri("pack://siteoforigin:,,,/" + CurrentThemePath + "/Skin.xaml", UriKind.Absolute);
                    skinDic.Source = skin;
                }

                // Font entries are corrected before the dictionary is merged, so controls never
                // pick up an unresolved font.
                FixFonts(skinDic);


                // Only the first merged dictionary whose Source mentions Skin.xaml is removed. One
                // skin is swapped for another, and the loop stops at once because RemoveAt shifts
                // the later indices.
                for (int i = 0; i < Application.Current.Resources.MergedDictionaries.Count; i++)
                {
                    ResourceDictionary res = Application.Current.Resources.MergedDictionaries[i];
                    if (res.Source != null && res.Source.ToString().Contains("Skin.xaml"))
                    {
                        Application.Current.Resources.MergedDictionaries.RemoveAt(i);
                        break;
                    }
                }
                // The new skin is added at the end of MergedDictionaries, where WPF gives it
                // precedence over earlier merged dictionaries for duplicate keys.
                Application.Current.Resources.MergedDictionaries.Add(skinDic);

                // TryFindResource returns null for a missing key, and the cast leaves the field
                // null. A resource of another type makes the cast throw, which the outer catch
                // logs.
                ProfileColors_low_attribute = (SolidColorBrush)Application.Current.TryFindResource("ProfileColors_low_attribute");
                ProfileColors_normal_attribute = (SolidColorBrush)Application.Current.TryFindResource("ProfileColors_normal_attribute");
                ProfileColors_good_attribute = (SolidColorBrush)Application.Current.TryFindResource("ProfileColors_good_attribute");
                ProfileColors_excellent_attribute = (SolidColorBrush)Application.Current.TryFindResource("ProfileColors_excellent_attribute");
                ProfileColors_special_attribute = (SolidColorBrush)Application.Current.TryFindResource("ProfileColors_special_attribute");

            }
            catch (Exception ex)
            {
                createErrorLog(ex, "reloadSkin()");
            }
        }

        /// <summary>
        /// Points both language XmlDataProviders at the configured language file in the Languages
        /// folder. If anything throws, it falls back to the English file embedded in the assembly.
        /// </summary>
        private void reloadLang()
        {
            try
            {
                // this.TryFindResource searches the window's resources first and then its
                // ancestors up to the application, while langBinding is looked up on the
                // application directly.
                XmlDataProvider ldtree = this.TryFindResource("treeBinding") as XmlDataProvider;
                if (ldtree != null)
                {
                    // With IsAsynchronous false, the provider loads the document on the calling
                    // thread instead of in the background.
                    ldtree.IsAsynchronous = false;
                    ldtree.Source = new Uri("pack://siteoforigin:,,,/Languages/" + FMRTESettings.Config.Language, UriKind.Absolute);
                }

                XmlDataProvider ldlang = Application.Current.TryFindResource("langBinding") as XmlDataProvider;
                if (ldlang != null)
                {
                    ldlang.IsAsynchronous = false;
                    ldlang.Source = new Uri("pack://siteoforigin:,,,/Languages/" + FMRTESettings.Config.Language, UriKind.Absolute);
                }

            }
            catch (Exception)
            {
                loadInternalLangFile();
            }
        }

        private void loadInternalLangFile()
        {
            XmlDataProvider ldtree = this.TryFindResource("treeBinding") as XmlDataProvider;
            if (ldtree != null)
            {
                ldtree.Source = new Uri("pack://application:,,,/Languages/english.xml", UriKind.Absolute);
            }

            XmlDataProvider ldlang = Application.Current.TryFindResource("langBinding") as XmlDataProvider;
            if (ldlang != null)
            {
                ldlang.Source = new Uri("pack://application:,,,/Languages/english.xml", UriKind.Absolute);
            }
        }


        #endregion

        #region btn_Events


        /// <summary>
        /// Clearing the text goes through the normal Text change path, so any handlers bound to
        /// txtSearch see an empty query.
        /// </summary>
        private void btnClearSearchBox_Click(object sender, RoutedEventArgs e)
        {
            txtSearch.Text = "";
        }

        /// <summary>
        /// Reloads the current page from game memory. The page's Tag may hold a BaseObject (its
        /// MemoryAddress is used) or a raw int address, and -1 means no address was found.
        /// </summary>
        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            if (paginaActual != null)
            {
                if (paginaActual != null)
                {

                    if (paginaActual.Tag != null)
                    {
                        int address = -1;
                        if (paginaActual.Tag is BaseObject)
                            address = ((BaseObject)paginaActual.Tag).MemoryAddress;
                        else if (paginaActual.Tag is int)
                            address = (int)paginaActual.Tag;

                        if (address != -1)
                        {
                            // The page type must declare a public load(int) method; GetMethod
                            // returns null otherwise, and the Invoke call would then throw, since
                            // nothing here catches it.
                            MethodInfo theMethod = paginaActual.GetType().GetMethod("load", new Type[] { typeof(int) });
                            theMethod.Invoke(paginaActual, new object[] { address });
                            // The reloaded page is recorded in pagesAlreadyLoaded after the load
                            // call.
                            pagesAlreadyLoaded.Add(paginaActual);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens a tab for fmDataContext.ActiveObject through genericAddTabItem with true as the
        /// second argument. A null active object does nothing.
        /// </summary>
        private void btnCurrentScreen_Click(object sender, RoutedEventArgs e)
        {
            if (gameLoaded)
            {
                BaseObject bo = fmDataContext.ActiveObject;
                if (bo != null)
                    genericAddTabItem(bo, true);
            }
            else
            {
                MessageBox.Show("First you have to press the Load Game Button!", "FMRTE",
                                         MessageBoxButton.OK,
                                         MessageBoxImage.Asterisk);
            }
        }

        private void btnOptions_Click(object sender, RoutedEventArgs e)
        {
            throw new Exception("btnOptions_Click - Not implemented yet!!");
        }

        /// <summary>
        /// Process.Start with a web address hands it to the shell, which opens the default browser.
        /// Any exception, for example no registered handler, is silently swallowed, as in the two
        /// handlers below.
        /// </summary>
        private void btnDonate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start("http://www.editor-home.example/");
            }
            catch (Exception ex)
            { }
        }

        private void btnHomePage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start("http://www.editor-home.example/");
            }
            catch (Exception ex)
            { }
        }

        private void btnOnlineHelp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start("http://forum.editor-home.example/");
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// addFutureTransfTab(null) appends a tab, and selecting Count - 1 relies on that tab being
        /// the last item.
        /// </summary>
        private void btnShowFutureTransfers_Click(object sender, RoutedEventArgs e)
        {
            if (gameLoaded)
            {
                addFutureTransfTab(null);
                mainTabControl.SelectedIndex = mainTabControl.Items.Count - 1;
            }
            else
            {
                MessageBox.Show(getString("/MainWindow/Common/GameNotLoaded/@Name"), getString("/MainWindow/Common/Information/@Name"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private void btnShowRetirements_Click(object sender, RoutedEventArgs e)
        {
            if (gameLoaded)
            {
                addRetireTab(null);
                mainTabControl.SelectedIndex = mainTabControl.Items.Count - 1;
            }
            else
            {
                MessageBox.Show(getString("/MainWindow/Common/GameNotLoaded/@Name"), getString("/MainWindow/Common/Information/@Name"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// The search window is created once and then reused on later clicks, so its state is kept
        /// between openings.
        /// </summary>
        private void btnFilter_Click(object sender, RoutedEventArgs e)
        {
            if (gameLoaded)
            {
                if (wnd == null)
                {
                    wnd = new windows.wnd_serach();
                    // AllowsTransparency can only be changed before a WPF window is first shown,
                    // which is why it is set only right after construction.
                    if (!useTransparency)
                        wnd.AllowsTransparency = false;
                }
                wnd.ShowWind();
            }
            else
            {
                MessageBox.Show(getString("/MainWindow/Common/GameNotLoaded/@Name"), getString("/MainWindow/Common/Information/@Name"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private void btnMassEdit_Click(object sender, RoutedEventArgs e)
        {
            if (gameLoaded)
            {
                if (wndMassEdit == null)
                {
                    wndMassEdit = new windows.wnd_massChanges();
                    if (!useTransparency)
                        wndMassEdit.AllowsTransparency = false;
                }
                wndMassEdit.ShowWind();
            }
            else
            {
                MessageBox.Show(getString("/MainWindow/Common/GameNotLoaded/@Name"), getString("/MainWindow/Common/Information/@Name"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }

        }


        /// <summary>
        /// The actions manager is created, loaded and shown modally, then dropped to null. A closed
        /// WPF window cannot be shown again, so each click builds a new one.
        /// </summary>
        private void btmPresetManager_Click(object sender, RoutedEventArgs e)
        {
            if (gameLoaded)
            {
                if (windowActionsManager == null)
                {
                    windowActionsManager = new wndActionsManager();
                    if (!useTransparency)
                        windowActionsManager.AllowsTransparency = false;
                }
                windowActionsManager.load();
                // The favorites menu is rebuilt only when the dialog returns true. .Value reads
                // the nullable result of ShowDialog.
                if (windowActionsManager.ShowDialog().Value)
                    createFavoritesMenu();

                windowActionsManager = null;
            }
            else
            {
                MessageBox.Show(getString("/MainWindow/Common/GameNotLoaded/@Name"), getString("/MainWindow/Common/Information/@Name"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Safty check for mising fonts in the font collection.
        /// </summary>
        /// <param name="skinDic"></param>
        private void FixFonts(ResourceDictionary skinDic)
        {
            #region Fix Fonts
            try
            {
                // The keys are copied with ToList first because entries are reassigned inside the
                // loop, and changing the dictionary while enumerating its live Keys collection
                // would not be allowed.
                foreach (string skinKey in skinDic.Keys.Cast<object>().ToList())
                {
                    Object Dummy = skinDic[skinKey];
                    // FontFamily here is the window's own FontFamily property, so the test matches
                    // entries whose runtime type is exactly that object's type.
                    if (Dummy.GetType() == FontFamily.GetType())
                    {
                        FontFamily fontAct = (FontFamily)Dummy;
                        string fontName = fontAct.Source;
                        Int16 LangFlag = 0;
                        LanguageSpecificStringDictionary familyNames = fontAct.FamilyNames;
                        // For example, with Source "Foo" and a family name "Foo Bold", Contains
                        // succeeds, LangFlag becomes 1 and the entry is left as it is.
                        foreach (KeyValuePair<System.Windows.Markup.XmlLanguage, string> kvp in familyNames)
                        {
                            if (kvp.Value.Contains(fontName))
                                LangFlag = 1;
                        }

                        if (LangFlag == 0)
                        {
                            string path = AppDomain.CurrentDomain.BaseDirectory + "/Fonts/";
                            FontFamily news = null;
                            // Fonts.GetFontFamilies with the application pack Uri lists the font
                            // families compiled into the assembly under the Fonts folder. A
                            // partial name match is enough, and the first match wins.
                            foreach (FontFamily ff in Fonts.GetFontFamilies(new Uri("pack://application:,,,/"), "./Fonts/"))
                            {
                                if (ff.Source.Contains(fontName))
                                {
                                    news = ff;
                                    break;
                                }
                            }
                            if (news != null)
                                skinDic[skinKey] = news;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                createErrorLog(exc);
            }
            #endregion
        }

        /// <summary>
        /// Follows the same create, load, ShowDialog and discard pattern as the preset manager, but
        /// ignores the dialog result.
        /// </summary>
        private void btnFreezer_Click(object sender, RoutedEventArgs e)
        {
            if (gameLoaded)
            {
                if (windowFreezerManager == null)
                {
                    windowFreezerManager = new wndFreezer();
                    if (!useTransparency)
                        windowFreezerManager.AllowsTransparency = false;
                }
                windowFreezerManager.load();
                windowFreezerManager.ShowDialog();
                windowFreezerManager = null;
            }
            else
            {
                MessageBox.Show(getString("/MainWindow/Common/GameNotLoaded/@Name"), getString("/MainWindow/Common/Information/@Name"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        #endregion

        #region search popup
        /// <summary>
        /// Wires the popup's open and close behavior. It attaches anonymous handlers each time it
        /// runs, so calling it more than once would stack duplicate handlers.
        /// </summary>
        private void serachOptionsPopup()
        {

            container.MouseDown += delegate(object sender, MouseButtonEventArgs e)
            {
                // While the popup is open the container holds SubTree capture, so clicks outside
                // it are routed to the container with OriginalSource set to the container itself.
                // Such a click closes the popup, while clicks on the container's children keep it
                // open.
                if (Mouse.Captured == container && e.OriginalSource == container)
                {
                    popup.IsOpen = false;
                }

            };

            container.MouseLeave += delegate(object a, MouseEventArgs b)
            {
                popup.IsOpen = false;
            };

            container.LostKeyboardFocus += delegate(object a, KeyboardFocusChangedEventArgs b)
            {
            };

            popup.Opened += delegate(object a, EventArgs b)
            {
                // Capturing with CaptureMode.SubTree keeps mouse input inside the container and
                // its descendants, which is what lets the MouseDown handler above see clicks
                // outside it.
                Mouse.Capture(container, CaptureMode.SubTree);
            };

            popup.Closed += delegate(object a, EventArgs b)
            {
                // Passing CaptureMode.None releases capture, but only when the container still
                // holds it, so capture taken by another element is left alone.
                if (Mouse.Captured == container)
                {
                    Mouse.Capture(container, CaptureMode.None);
                }
            };
        }

        /// <summary>
        /// Hovering over the left part of the search box opens the popup, and the button below
        /// toggles it.
        /// </summary>
        private void serachBox_Left_MouseEnter(object sender, MouseEventArgs e)
        {
            popup.IsOpen = true;
        }

        private void btnSearchOptions_Click(object sender, RoutedEventArgs e)
        {
            popup.IsOpen = !popup.IsOpen;
        }

        /// <summary>
        /// Checks every category, then writes the settings and persists them to disk right away.
        /// Clear does the same with every box unchecked.
        /// </summary>
        private void btnSearchOptions_SelectAll_Click(object sender, RoutedEventArgs e)
        {
            chk_srchPlayers.IsChecked = true;
            chk_srchStaff.IsChecked = true;
            chk_srchNations.IsChecked = true;
            chk_srchTeams.IsChecked = true;
            chk_srchCompetitions.IsChecked = true;
            chk_srchOfficials.IsChecked = true;
            chk_srchStadiums.IsChecked = true;
            chk_srchInjuries.IsChecked = true;
            chk_srchWeather.IsChecked = true;
            chk_srchCities.IsChecked = true;
            saveSerachOptions();
            FMRTESettings.Config.Save();
        }

        private void btnSearchOptions_Clear_Click(object sender, RoutedEventArgs e)
        {
            chk_srchPlayers.IsChecked = false;
            chk_srchStaff.IsChecked = false;
            chk_srchNations.IsChecked = false;
            chk_srchTeams.IsChecked = false;
            chk_srchCompetitions.IsChecked = false;
            chk_srchOfficials.IsChecked = false;
            chk_srchStadiums.IsChecked = false;
            chk_srchInjuries.IsChecked = false;
            chk_srchWeather.IsChecked = false;
            chk_srchCities.IsChecked = false;
            saveSerachOptions();
            FMRTESettings.Config.Save();
        }

        /// <summary>
        /// Copies each checkbox into the matching setting in memory only; the caller decides when
        /// to call Save. The bool casts require each IsChecked to be non-null, which holds for
        /// two-state checkboxes.
        /// </summary>
        private void saveSerachOptions()
        {
            FMRTESettings.Config.SearchForCities = (bool)chk_srchCities.IsChecked;
            FMRTESettings.Config.SearchForCompetitions = (bool)chk_srchCompetitions.IsChecked;
            FMRTESettings.Config.SearchForInjuries = (bool)chk_srchInjuries.IsChecked;
            FMRTESettings.Config.SearchForNations = (bool)chk_srchNations.IsChecked;
            FMRTESettings.Config.SearchForOfficials = (bool)chk_srchOfficials.IsChecked;
            FMRTESettings.Config.SearchForPlayers = (bool)chk_srchPlayers.IsChecked;
            FMRTESettings.Config.SearchForStadiums = (bool)chk_srchStadiums.IsChecked;
            FMRTESettings.Config.SearchForStaff = (bool)chk_srchStaff.IsChecked;
            FMRTESettings.Config.SearchForTeams = (bool)chk_srchTeams.IsChecked;
            FMRTESettings.Config.SearchForWeather = (bool)chk_srchWeather.IsChecked;

        }

        /// <summary>
        /// Is the reverse of saveSerachOptions. It pushes the stored settings into the checkboxes,
        /// which does not raise their Click handlers.
        /// </summary>
        private void loadSearchOptions()
        {
            chk_srchCities.IsChecked = FMRTESettings.Config.SearchForCities;
            chk_srchCompetitions.IsChecked = FMRTESettings.Config.SearchForCompetitions;
            chk_srchInjuries.IsChecked = FMRTESettings.Config.SearchForInjuries;
            chk_srchNations.IsChecked = FMRTESettings.Config.SearchForNations;
            chk_srchOfficials.IsChecked = FMRTESettings.Config.SearchForOfficials;
            chk_srchPlayers.IsChecked = FMRTESettings.Config.SearchForPlayers;
            chk_srchStadiums.IsChecked = FMRTESettings.Config.SearchForStadiums;
            chk_srchStaff.IsChecked = FMRTESettings.Config.SearchForStaff;
            chk_srchTeams.IsChecked = FMRTESettings.Config.SearchForTeams;
            chk_srchWeather.IsChecked = FMRTESettings.Config.SearchForWeather;
        }

        /// <summary>
        /// Stores the interface scale and the search options and saves them while the window
        /// closes, so changes made through chk_SearchOptions_Click, which only update memory, are
        /// persisted here.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            FMRTESettings.Config.InterfaceScale = uiScaleSlider.Value;
            saveSerachOptions();
            FMRTESettings.Config.Save();
        }

        /// <summary>
        /// Updates the search settings in memory on every checkbox click without writing the file,
        /// which happens in Window_Closing or in SelectAll and Clear.
        /// </summary>
        private void chk_SearchOptions_Click(object sender, RoutedEventArgs e)
        {
            FMRTESettings.Config.SearchForCities = (bool)chk_srchCities.IsChecked;
            FMRTESettings.Config.SearchForCompetitions = (bool)chk_srchCompetitions.IsChecked;
            FMRTESettings.Config.SearchForInjuries = (bool)chk_srchInjuries.IsChecked;
            FMRTESettings.Config.SearchForNations = (bool)chk_srchNations.IsChecked;
            FMRTESettings.Config.SearchForOfficials = (bool)chk_srchOfficials.IsChecked;
            FMRTESettings.Config.SearchForPlayers = (bool)chk_srchPlayers.IsChecked;
            FMRTESettings.Config.SearchForStadiums = (bool)chk_srchStadiums.IsChecked;
            FMRTESettings.Config.SearchForStaff = (bool)chk_srchStaff.IsChecked;
            FMRTESettings.Config.SearchForTeams = (bool)chk_srchTeams.IsChecked;
            FMRTESettings.Config.SearchForWeather = (bool)chk_srchWeather.IsChecked;
        }
        #endregion

        #region tab managment
        /// <summary>
        /// Adds a new search page tab, selects it, and returns the page so the caller can drive it.
        /// </summary>
        public Pages.searchPage addNewSearchTab()
        {
            Pages.searchPage test = new Pages.searchPage();
            CloseableTabItem cti = new CloseableTabItem
            {
                Header = getString("/MainWindow/MainTabControl/SearchTab/@Name"),
                Content = test,
                TabImage = CloseableTabItem.TabIcon.Search,
            };

            mainTabControl.Items.Add(cti);
            mainTabControl.SelectedItem = cti;
            return test;
        }

        /// <summary>
        /// The header combines the localized label with the file name without folder or extension;
        /// for example "C:\lists\Top.xml" gives "label - Top".
        /// </summary>
        public void addShortlistTab(string filename)
        {
            Pages.shortlists test = new Pages.shortlists();
            CloseableTabItem cti = new CloseableTabItem
            {
                Header = getString("/MainWindow/Shortlists/@Name") + " - " + System.IO.Path.GetFileNameWithoutExtension(filename),
                Content = test,
                TabImage = CloseableTabItem.TabIcon.Search,
            };

            // The tab is added to the control before viewShortList loads the list, and is selected
            // only afterwards.
            mainTabControl.Items.Add(cti);

            test.viewShortList(filename);

            mainTabControl.SelectedItem = cti;
        }


        /// <summary>
        /// Selects the Main "Search" Page blindly, without checking if the current tab is that.
        /// Also not caring if the "Search" page has been closed before.
        /// </summary>
        public void selectSearchPage()
        {
            // Leaves the selection unchanged if searchLoader is null or no tab holds it. The
            // TabItem cast expects every item in mainTabControl to be a TabItem.
            if (searchLoader != null)
            {
                for (int i = 0; i < mainTabControl.Items.Count; i++)
                {
                    TabItem x = (TabItem)mainTabControl.Items[i];
                    if (x.Content == searchLoader)
                    {
                        mainTabControl.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Builds a player tab whose body is a nested TabControl. Each inner tab stores a string
        /// key, or a number and key pair, as Content and the player's memory address as Tag,
        /// instead of a built page. The item must be a Player, or the cast throws.
        /// </summary>
        private void addPlayerTab(Object item)
        {
            Player player = (Player)item;
            int memAddr = player.MemoryAddress;
            TabControl mainPanel = new TabControl();
            // An alpha of 0 makes the brush fully transparent whatever the color channels are, so
            // the outer window background shows through.
            mainPanel.Background = new SolidColorBrush(Color.FromScRgb(0, 255, 255, 255));
            mainPanel.Padding = new Thickness(3);
            mainPanel.TabStripPlacement = Dock.Top;


            mainPanel.Items.Add(new TabItem() { Header = getString("/MainWindow/TreeView/Player/Information/@Name"), Content = "player_information", Tag = memAddr });
            // Contract and swap tabs appear only for a player with a contract. The tabs that
            // follow are added only when the matching data exists, so the tab count and order vary
            // by player.
            if (player.HasContract)
            {
                mainPanel.Items.Add(new TabItem() { Header = getString("/MainWindow/TreeView/Player/Contract/@Name"), Content = "player_contract", Tag = memAddr });
                mainPanel.Items.Add(new TabItem() { Header = getString("/MainWindow/Swap/@Name"), Content = "player_swap", Tag = memAddr });
            }
            if (player.Transfer.IsValid())
            {
                mainPanel.Items.Add(new TabItem() { Header = getString("/MainWindow/Attributes/FutureTransfer/@Name"), Content = "future_transfer", Tag = memAddr });
            }
            if (player.IsInjured)
            {
                mainPanel.Items.Add(new TabItem() { Header = getString("/MainWindow/Attributes/Injury/@Name"), Content = "player_injury_info", Tag = memAddr });
            }
            // Scans the whole ObjectManager.TransfInfo list for entries about this player;
            // LanguagesSpoken below is checked the same way with Find.
            if (ObjectManager.TransfInfo.Exists(x => x.Player == player))
            {
                mainPanel.Items.Add(new TabItem() { Header = getString("/MainWindow/TransferCenter/TransferProposal/@Name"), Content = "transfer_proposals", Tag = memAddr });
            }
            if (player.RetireDate != null)
            {
                mainPanel.Items.Add(new TabItem() { Header = getString("/MainWindow/Attributes/RetireDates/@Name"), Content = "player_retire", Tag = memAddr });
            }

            mainPanel.Items.Add(new TabItem() { Header = getString("/MainWindow/CloneCenter/@Name"), Content = "clone_center", Tag = memAddr });
            mainPanel.Items.Add(new TabItem() { Header = getString("/MainWindow/TreeView/Player/Positions/@Name"), Content = "player_positions", Tag = memAddr });
            mainPanel.Items.Add(new TabItem() { Header = getString("/MainWindow/Attributes/Player/PreferedMoves/@Name"), Content = "player_preferedMoves", Tag = memAddr });


            if (player.RelationsTotal > 0)
            {
                mainPanel.Items.Add(new TabItem() { Header = getString("/MainWindow/Attributes/Relations/@Name"), Content = "relations_screen", Tag = memAddr });
            }
            if (ObjectManager.LanguagesSpoken.Find(x => x.Player == player) != null)
            {
                mainPanel.Items.Add(new TabItem() { Header = getString("/MainWindow/Attributes/Languages/@Name"), Content = "languages_spoken", Tag = memAddr });
            }

            #region scoutSection
            // Scouting views sit in their own left-docked inner TabControl. Its outer TabItem has
            // no Tag, unlike the data tabs.
            TabControl scountSection = new TabControl();
            scountSection.Background = new SolidColorBrush(Color.FromScRgb(0, 255, 255, 255));
            scountSection.Padding = new Thickness(3);
            scountSection.TabStripPlacement = Dock.Left;
            scountSection.Items.Add(new TabItem() { Header = getString("/MainWindow/TreeView/Player/GeneralRating/@Name"), Content = "scout_generalPositions", Tag = memAddr });
            scountSection.Items.Add(new TabItem() { Header = getString("/MainWindow/TreeView/Player/PositionalRating/@Name"), Content = "scout_positionalRating", Tag = memAddr });
            mainPanel.Items.Add(new TabItem() { Header = getString("/MainWindow/TreeView/Player/ScoutInfo/@Name"), Content = scountSection });
            #endregion

            #region attributes
            TabControl attrTabCtrl = new TabControl();
            attrTabCtrl.Background = new SolidColorBrush(Color.FromScRgb(0, 255, 255, 255));
            attrTabCtrl.Padding = new Thickness(3);
            attrTabCtrl.TabStripPlacement = Dock.Left;

            player_progress ucAttrPlayer = new player_progress();

            // Every attribute tab shares the key "player_progress", and the number from 1 to 10
            // tells the one view which section to show.
            attrTabCtrl.Items.Add(new TabItem() { Header = getString("/MainWindow/Attributes/TechnicalAttributes/@Name"), Content = new KeyValuePair<int, string>(1, "player_progress"), Tag = memAddr });
            attrTabCtrl.Items.Add(new TabItem() { Header = getString("/MainWindow/Attributes/GoalKeeperAttributes/@Name"), Content = new KeyValuePair<int, string>(2, "player_progress"), Tag = memAddr });
            attrTabCtrl.Items.Add(new TabItem() { Header = getString("/MainWindow/Attributes/MentalAttributes/@Name"), Content = new KeyValuePair<int, string>(3, "player_progress"), Tag = memAddr });
            attrTabCtrl.Items.Add(new TabItem() { Header = getString("/MainWindow/Attributes/PhysicalAttributes/@Name"), Content = new KeyValuePair<int, string>(4, "player_progress"), Tag = memAddr });
            attrTabCtrl.Items.Add(new TabItem() { Header = getString("/MainWindow/Attributes/HiddenAttributes/@Name"), Content = new KeyValuePair<int, string>(5, "player_progress"), Tag = memAddr });
            attrTabCtrl.Items.Add(new TabItem() { Header = getString("/MainWindow/Attributes/PersonalityAttributes/@Name"), Content = new KeyValuePair<int, string>(6, "player_progress"), Tag = memAddr });
            attrTabCtrl.Items.Add(new TabItem() { Header = getString("/MainWindow/PersonReputation/@Name"), Content = new KeyValuePair<int, string>(7, "player_progress"), Tag = memAddr });
            attrTabCtrl.Items.Add(new TabItem() { Header = getString("/MainWindow/PersonAbility/@Name"), Content = new KeyValuePair<int, string>(8, "player_progress"), Tag = memAddr });
            attrTabCtrl.Items.Add(new TabItem() { Header = getString("/MainWindow/Attributes/Positions/@Name"), Content = new KeyValuePair<int, string>(9, "player_progress"), Tag = memAddr });
            attrTabCtrl.Items.Add(new TabItem() { Header = getString("/MainWindow/Attributes/NewPositions/@Name"), Content = new KeyValuePair<int, string>(10, "player_progress"), Tag = memAddr });


            ucAttrPlayer.Tag = memAddr;
            mainPanel.Items.Add(new TabItem() { Header = getString("/MainWindow/HistoryPoints/CreateHistoryPoint/@Name"), Content = attrTabCtrl, Tag = memAddr });
            #endregion

            // The closeable tab shows the player's displayed name and carries the Player object in
            // its Tag.
            CloseableTabItem cti = new CloseableTabItem
            {
                Header = player.DisplayedName,
                Content = mainPanel,
                TabImage = CloseableTabItem.TabIcon.Player
            };
            cti.Tag = player;


            // The tab is appended without being selected, so callers that want it shown must
            // select it themselves.
            mainTabControl.Items.Add(cti);

        }
    }

}
