/*
 * Part of the main window: it opens tabs for game objects and builds each tab's page the first
 * time that tab is shown. genericAddTabItem picks an add method by the object's runtime type and
 * then selects the newest tab. addPlayerTab builds a nested TabControl whose sub-tabs hold only
 * page type names and the player's memory address. When a tab is selected, SelectedTabChangedAux
 * walks down nested TabControls and turns those names into page instances by reflection, setting
 * paginaActual and possibly triggering a refresh. mainTabControl_SelectionChanged updates the top
 * bar from the outer tab's Tag object.
 */
using FMRTE_Framework.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.ServiceModel;
using FMRTE_GUI.CustomControls.CloseableTabItem;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.Pages;
using System.Drawing;
using FMRTE_GUI.UserControls;
using System.IO;
using System.Reflection;
using System.Windows.Threading;
namespace FMRTE_GUI
{
    /// <summary>
    /// Interaction logic for mainFrm.xaml
    /// </summary>
    partial class mainFrm : System.Windows.Window
    {
        #region Selection Changed
        /// <summary>
        /// Follows the selected item down through nested TabControls until it reaches a basePage.
        /// Tab Content can be a page, a nested TabControl, a page type name string, or a
        /// KeyValuePair of base object address and type name. For any other content, paginaActual
        /// is cleared.
        /// </summary>
        private void SelectedTabChangedAux(TabControl tabControl){
            try {
                if (tabControl == null) { return; }
                TabItem item = (TabItem)tabControl.SelectedItem;
                if (item == null) { return; }
                if (item.Content is FMRTE_GUI.Pages.basePage) {
                    paginaActual = (basePage)item.Content;
                    // The page receives the tab's Tag, which for player sub-tabs is the player's
                    // memory address stored by addPlayerTab.
                    paginaActual.Tag = item.Tag;
                    // Refreshes if AlwaysReloadScreens is on, or if this page is not yet in
                    // pagesAlreadyLoaded. When that list is null and the setting is off, no
                    // refresh happens.
                    if (FMRTESettings.Config.AlwaysReloadScreens == true || (this.pagesAlreadyLoaded != null && !(this.pagesAlreadyLoaded.Contains(paginaActual)))) { 
                        btnRefresh_Click(btnRefresh, null);
                    }
                } else if (item.Content is TabControl) { SelectedTabChangedAux((TabControl)item.Content); } else if (item.Content is String) {
                    string type = (String)item.Content;
                    // The name is tried first as a short name under FMRTE_GUI.Pages, for example
                    // "player_information" becomes "FMRTE_GUI.Pages.player_information", and then
                    // as a full type name. If neither resolves, the tab keeps its string and
                    // paginaActual is left unchanged.
                    Type t = Type.GetType("FMRTE_GUI.Pages." + type);
                    if (t == null) { t = Type.GetType(type); }
                    if (t != null) {
                        // CreateInstance with an empty member name runs the type's public
                        // parameterless constructor.
                        object toReturn = t.InvokeMember("", BindingFlags.CreateInstance, null, null, null);
                        item.Content = toReturn;
                        // The recursion reads the same tab again, and this time it takes the
                        // basePage branch. The string is replaced only once, so later selections
                        // reuse the same page instance.
                        SelectedTabChangedAux(tabControl);
                    }

                } else if (item.Content is KeyValuePair<int, string>) {
                    KeyValuePair<int, string> pair = (KeyValuePair<int, string>)item.Content;
                    string type = pair.Value;
                    Type t = Type.GetType("FMRTE_GUI.Pages." + type);
                    if (t == null) { t = Type.GetType(type); }
                    if (t != null) {
                        object toReturn = t.InvokeMember("", BindingFlags.CreateInstance, null, null, null);
                        toReturn.GetType().GetField("DefaultRequiredBaseObjectAddress").SetValue(toReturn, pair.Key);
                        item.Content = toReturn;
                        SelectedTabChangedAux(tabControl);
                    }
                }else { paginaActual = null; }
            } catch (Exception ex) {
                // The error is logged and not rethrown, so a page that fails to build leaves the
                // tab as it was.
                createErrorLog(ex);
                Application.Current.Dispatcher.BeginInvoke(
                    DispatcherPriority.Normal,
                    new DispatcherOperationCallback(delegate
                    {
                        return null;
                    }),
                    null
                );
            }
            return;
        }
  
        /// <summary>
        /// Updates the info grid, top bar colors and current name to match the outer tab's Tag
        /// object, then scrolls a ScrollViewer inside the tab control. Exceptions are logged.
        /// </summary>
        private void mainTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try {
                if (this.mainTabControl.SelectedItem is TabItem) {
                TabItem SelectedTab = (TabItem)this.mainTabControl.SelectedItem;
                
                
                
                gridClicableInfo.Visibility = System.Windows.Visibility.Visible;
                if (SelectedTab.Tag != null) { 
                    if (SelectedTab.Tag is FMRTE_Framework.GameObjects.BaseObject) {
                        // For game objects, the memory address identifies what is on display.
                        // Selecting another tab for the same address returns early and skips both
                        // the top bar reset and the scroll at the end.
                        int mAd = ((FMRTE_Framework.GameObjects.BaseObject)SelectedTab.Tag).MemoryAddress;
                        if (this.currentDisplayed_BaseObjectAddress == mAd) { return; }
                        this.currentDisplayed_BaseObjectAddress = mAd;
                    } else { this.currentDisplayed_BaseObjectAddress = -1; }

                    // Badge and background are hidden before the type tests, so each branch starts
                    // from the same state.
                    clubBadgeBackground.Visibility = System.Windows.Visibility.Hidden;
                    clubBadge.Visibility = System.Windows.Visibility.Hidden;
                    // PlayerStaff is tested before Player and Staff, so an object matching more
                    // than one of these types always takes the PlayerStaff branch.
                    if (SelectedTab.Tag is PlayerStaff) {
                        setPlayerStaffTopColors(SelectedTab);
                    } else if (SelectedTab.Tag is FMRTE_Framework.GameObjects.Player) {
                        setPlayerTopColors(SelectedTab);
                    } else if (SelectedTab.Tag is FMRTE_Framework.GameObjects.Gamer) {
                        setGamerTopColors(SelectedTab);
                    } else if (SelectedTab.Tag is FMRTE_Framework.GameObjects.Staff) {
                        setStaffTopColors(SelectedTab);
                    } else if (SelectedTab.Tag is FMRTE_Framework.GameObjects.Agent) {
                        setAgentTopColors(SelectedTab);
                    } else if (SelectedTab.Tag is FMRTE_Framework.GameObjects.Club) {
                        setClubTopColors(SelectedTab);
                    } else if (SelectedTab.Tag is FMRTE_Framework.GameObjects.Nation) {
                        setNationTopColors(SelectedTab);
                    } else if (SelectedTab.Tag is FMRTE_Framework.GameObjects.City) {
                        setDefaultTopBar();
                        this.lblCurrentName.Content = ((FMRTE_Framework.GameObjects.City)SelectedTab.Tag).Name;
                    } else if (SelectedTab.Tag is FMRTE_Framework.GameObjects.Stadium) {
                        setDefaultTopBar();
                        this.lblCurrentName.Content = ((FMRTE_Framework.GameObjects.Stadium)SelectedTab.Tag).Name;
                    } else if (SelectedTab.Tag is FMRTE_Framework.GameObjects.LocalRegion) {
                        setDefaultTopBar();
                        this.lblCurrentName.Content = ((FMRTE_Framework.GameObjects.LocalRegion)SelectedTab.Tag).Name;
                    } else if (SelectedTab.Tag is FMRTE_Framework.GameObjects.Weather) {
                        setDefaultTopBar();
                        this.lblCurrentName.Content = ((FMRTE_Framework.GameObjects.Weather)SelectedTab.Tag).Name;
                    } else if (SelectedTab.Tag is FMRTE_Framework.GameObjects.Official) {
                        setDefaultTopBar();
                        this.lblCurrentName.Content = ((FMRTE_Framework.GameObjects.Official)SelectedTab.Tag).DisplayedName;
                    } else if (SelectedTab.Tag is FMRTE_Framework.GameObjects.League) {
                        // League colors are used only when the license check passes; otherwise the
                        // default bar is shown. The league name is set in both cases.
                        if (!licenseManager.CheckIfHasPermission(false, false)) {
                            setDefaultTopBar();
                        } else {
                            setLeagueTopColors(SelectedTab);
                        }
                        this.lblCurrentName.Content = ((FMRTE_Framework.GameObjects.League)SelectedTab.Tag).Name;
                    } else {
                        setDefaultTopBar();
                    }
                }
                else { setDefaultTopBar(); }
                }
                // Reaches the ScrollViewer by taking the first visual child four levels down. If
                // the template differs, GetChild or the cast throws, and the catch logs it. This
                // also runs when the selected item is not a TabItem.
                ScrollViewer scrollViewer = (ScrollViewer)VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(mainTabControl,0),0),0),0);
                scrollViewer.ScrollToBottom();
            } catch (Exception ex) {
                createErrorLog(ex);
            }
        }
        #endregion
        #region Add Tabs
        /// <summary>
        /// Opens a tab for a game object by its runtime type. Team and Standing open their Club's
        /// tab, and types not listed here add nothing. The focus flag selects the last tab
        /// afterward.
        /// </summary>
        public void genericAddTabItem(object item, bool focus) {
            try {
                bool needFocusShift = true;
                // Objects that are not BaseObject always pass. A BaseObject with address 0 or
                // below is ignored without any message.
                bool isMemoryAddressOk = item is FMRTE_Framework.GameObjects.BaseObject ? ((FMRTE_Framework.GameObjects.BaseObject)item).MemoryAddress > 0 : true;
                if (!isMemoryAddressOk) { return; }

                if (item is FMRTE_Framework.GameObjects.PlayerStaff) {
                    this.addPlayerStaffTab(item);
                } else if (item is FMRTE_Framework.GameObjects.Player) {
                    // addPlayerTab catches its own errors, so the tab count before and after shows
                    // whether a tab was actually added.
                    int n = this.mainTabControl.Items.Count;
                    this.addPlayerTab(item);
                    needFocusShift = this.mainTabControl.Items.Count > n;
                } else if (item is FMRTE_Framework.GameObjects.Gamer) {
                    this.addGamerTab(item);
                } else if (item is FMRTE_Framework.GameObjects.Staff) {
                    this.addStaffTab(item);
                } else if (item is FMRTE_Framework.GameObjects.Club) {
                    this.addClubTab(item);
                } else if (item is FMRTE_Framework.GameObjects.Team) {
                    this.addClubTab(((FMRTE_Framework.GameObjects.Team)item).Club);
                } else if (item is FMRTE_Framework.GameObjects.Standing) {
                    this.addClubTab(((FMRTE_Framework.GameObjects.Standing)item).Team.Club);
                } else if (item is FMRTE_Framework.GameObjects.Nation) {
                    this.addNationTab(item);
                } else if (item is FMRTE_Framework.GameObjects.Stadium) {
                    this.addStadiumTab(item);
                } else if (item is FMRTE_Framework.GameObjects.City) {
                    this.addCityTab(item);
                } else if (item is FMRTE_Framework.GameObjects.Agent) {
                    this.addAgentTab(item);
                } else if (item is FMRTE_Framework.GameObjects.LocalRegion) {
                    this.addLocalRegion(item);
                } else if (item is FMRTE_Framework.GameObjects.Official) {
                    this.addOfficialTab(item);
                } else if (item is FMRTE_Framework.GameObjects.Injury) {
                    this.addInjuryTab(item);
                } else if (item is FMRTE_Framework.GameObjects.Weather) {
                    this.addWeatherTab(item);
                } else if (item is FMRTE_Framework.GameObjects.League) {
                    this.addLeagueTab(item);
                } else if (item is FMRTE_Framework.GameObjects.Award) {
                    this.addAwardTab(item);
                } else if (item is FMRTE_Framework.GameObjects.MediaSource) {
                    this.addMediaSourceTab(item);
                } else {

                    needFocusShift = false;
                }
                // This assumes the add method appended its tab last. A player tab that failed to
                // build leaves focus where it is; if another add method caught its own error, the
                // last existing tab is selected instead.
                if (focus && needFocusShift) { this.mainTabControl.SelectedIndex = this.mainTabControl.Items.Count - 1; }
            } catch (Exception ex) {
                // Only exceptions raised here are reported, for example a failing Team.Club or
                // Standing.Team lookup. Add methods that catch their own errors report them
                // themselves.
                displayErrorMessage(ex,getString("strMessageBox_wasNotPossible") + ex.Message, getString("strMessageBox_Warning"));
                createErrorLog(ex);
            }
        }

        /// <summary>
        /// Adds a new search tab and selects it. The page is returned so the caller can drive it
        /// directly.
        /// </summary>
        public FMRTE_GUI.Pages.searchPage addNewSearchTab() {
            FMRTE_GUI.Pages.searchPage temp = new FMRTE_GUI.Pages.searchPage();
            
            CloseableTabItem newTab = new CloseableTabItem(){Header=getString("strTabs_Search"),Content=temp,TabImage=CloseableTabItem.TabIcon.Search};
            this.mainTabControl.Items.Add(newTab);
            this.mainTabControl.SelectedItem = newTab;
            return temp;
        }

        public void addShortlistTab(string filename) {
            FMRTE_GUI.Pages.shortlists s = new FMRTE_GUI.Pages.shortlists();
            // The header uses the shortlist file name without its folder or extension, for example
            // "keepers.txt" becomes "<Shortlist text> - keepers".
            CloseableTabItem newTab = new CloseableTabItem() { Header = getString("strTabs_Shortlist") + " - " + System.IO.Path.GetFileNameWithoutExtension(filename), Content = s, TabImage = CloseableTabItem.TabIcon.Search };
            this.mainTabControl.Items.Add(newTab);
            // The list is loaded after the tab joins the control but before it is selected.
            s.viewShortList(filename);
            this.mainTabControl.SelectedItem = newTab;
        }

        /// <summary>
        /// Selects the first tab whose Content is the same object as searchLoader. Nothing changes
        /// if searchLoader is null or no tab holds it.
        /// </summary>
        public void selectSearchPage() {
            if (this.searchLoader != null) {
                for (int i = 0; i < this.mainTabControl.Items.Count; i++) {
                    TabItem item = (TabItem)this.mainTabControl.Items[i];
                    if (item.Content == this.searchLoader) {
                        this.mainTabControl.SelectedIndex = i;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Builds the player tab with sub-tabs that hold page type names instead of pages. Each
        /// page is built only when its sub-tab is first selected. Most sub-tabs carry the player's
        /// memory address as Tag, which is later passed to the page.
        /// </summary>
        private void addPlayerTab(Object item) {
            try {
                FMRTE_Framework.GameObjects.Player player = (FMRTE_Framework.GameObjects.Player)item;
                int playerAddress = player.MemoryAddress;
                
                TabControl tabPlayerControl = new TabControl();
                // ScRgb alpha 0 makes the brush fully transparent, whatever the color values are.
                tabPlayerControl.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromScRgb(0, 255, 255, 255));
                tabPlayerControl.Padding = new Thickness(3);
                tabPlayerControl.TabStripPlacement = Dock.Top;
                    tabPlayerControl.Items.Add(new TabItem() { Header = getString("strTabs_Particulars"),Content= "player_information", Tag= playerAddress });                       
                    if (player.HasContract) {
                        // The contract and swap pages are offered only to players with a contract.
                        tabPlayerControl.Items.Add(new TabItem() { Header = getString("strTabs_ContractClause"), Content="player_contract", Tag=playerAddress});
                        tabPlayerControl.Items.Add(new TabItem() { Header = getString("strTabs_Swap"), Content="player_swap", Tag = playerAddress});
                    }
                    // The transfer, injury and retirement tabs each appear only when the player
                    // currently has that state.
                    if (player.Transfer.IsValid()) {
                        tabPlayerControl.Items.Add(new TabItem() { Header = getString("strTabs_TransferRequests"), Content="future_transfer", Tag=playerAddress});
                    }
                    if (player.IsInjured) {
                        tabPlayerControl.Items.Add(new TabItem() { Header = getString("strTabs_Injury"), Content="player_injury_info", Tag = playerAddress});
                    }
                    if (player.RetireDate != null) {
                        tabPlayerControl.Items.Add(new TabItem() { Header = getString("strShowOnPlayerList_HasRetired"), Content="player_retire", Tag=playerAddress });
                    }
                    // The national team, negotiation and relations tabs are always added.
                    tabPlayerControl.Items.Add(new TabItem() { Header = getString("strTabs_NationalTeam"), Content="player_nat_team_swap", Tag=playerAddress });
                    tabPlayerControl.Items.Add(new TabItem() { Header = getString("strTabs_Negotiation"), Content="transfer_proposals", Tag=playerAddress});
                    tabPlayerControl.Items.Add(new TabItem() { Header = getString("strTabs_Relations"), Content="relations_screen", Tag=playerAddress});
                    if (player.NumberOfLanguagesSpoken > 0) {
                        // The languages page gets PersonMemoryAddress instead of the player address.
                        tabPlayerControl.Items.Add(new TabItem() { Header = getString("strTabs_Languages"), Content="languages_spoken", Tag = player.PersonMemoryAddress });
                    }

                    // Progress is a second-level TabControl with tabs on the left.
                    // SelectedTabChangedAux recurses into it, so its pages are also built on first
                    // view. Its parent tab carries no Tag.
                    TabControl tabControlProgress = new TabControl();
                    tabControlProgress.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromScRgb(0, 255, 255, 255));
                    tabControlProgress.Padding = new Thickness(3);
                    tabControlProgress.TabStripPlacement = Dock.Left;
                        tabControlProgress.Items.Add(new TabItem() { Header = getString("strTabs_OverallRating_Plural"), Content="scout_generalPositions", Tag = playerAddress });
                        tabControlProgress.Items.Add(new TabItem() { Header = getString("strTabs_PositionalRating"), Content="scout_positionalRating", Tag = playerAddress});
                    tabPlayerControl.Items.Add(new TabItem() { Header = getString("strTabs_Progress"), Content=tabControlProgress});

                    // The attributes group follows the same nested layout. Unlike Progress, its
                    // parent tab also carries the player address.
                    TabControl tabControlAtts = new TabControl();
                    tabControlAtts.Background = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromScRgb(0, 255, 255, 255));
                    tabControlAtts.Padding = new Thickness(3);
                    tabControlAtts.TabStripPlacement = Dock.Left;
                        tabControlAtts.Items.Add(new TabItem() { Header = getString("strTabs_Positions"), Content="player_positions", Tag=playerAddress});
                        tabControlAtts.Items.Add(new TabItem() { Header = getString("strTabs_PreferedMoves"), Content="player_preferedMoves", Tag=playerAddress});
                    tabPlayerControl.Items.Add(new TabItem() { Header = getString("strTabs_Attributes"), Content = tabControlAtts, Tag=playerAddress});

                // The outer tab's Tag is the Player object itself. mainTabControl_SelectionChanged
                // reads it for the top bar and the address comparison.
                CloseableTabItem tabPlayer = new CloseableTabItem(){Header=player.DisplayedName,Content=tabPlayerControl,TabImage=CloseableTabItem.TabIcon.Player};
                tabPlayer.Tag = player;
                // Appended last, which genericAddTabItem relies on when it selects the final tab.
                this.mainTabControl.Items.Add(tabPlayer);
            } catch (Exception ex) {
                // The error is reported here and not rethrown, so the caller sees an unchanged tab
                // count and does not move focus.
                displayErrorMessage(ex,getString("strMessageBox_wasNotPossible") + ex.Message, getString("strMessageBox_Warning"));
                createErrorLog(ex);
            }
        }
        #endregion
    }
}
