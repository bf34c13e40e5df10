/*
 * Opens tabs for game entities, builds their pages only when first shown, and refreshes the header
 * area when the main tab changes. ShowObjectTab turns a general club into a Club or Nation, picks
 * a tab builder by the object's runtime type, and can then select the newest tab and one of its
 * inner screens. A tab's content starts as a type-name string or as an integer/type-name pair;
 * LoadTabContent swaps it for a page made by reflection and calls itself again so the new page is
 * handled as loaded, also descending into nested TabControls. OnMainTabSelectionChanged keeps the
 * selected entity's memory address in CurrentMemoryAddress to skip repeated refreshes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.Pages;

namespace Dialogs
{
    internal sealed partial class MainWindow3 : Window, IDialogHost, IAppWindow
    {
        /// <summary>
        /// Updates the display page.
        /// </summary>
        private void LoadTabContent(TabControl aTabControl)
        {
            // Any exception is posted to the application dispatcher and rethrown there, so it
            // surfaces on the UI thread later and is not raised to the caller.
            try
            {
                // A null control or a control with no selected tab leaves paginaActual unchanged.
                if (!(aTabControl == null))
                {
                    var t = (TabItem)aTabControl.SelectedItem;
                    if (!(t == null))
                    {
                        // The selected tab already holds a built page, which becomes the current
                        // page.
                        if (t.Content is basePage page)
                        {
                            this.paginaActual = page;

                            // The tab's Tag carries the game object the tab was opened for, and
                            // copying it lets the page reach that object.
                            this.paginaActual.Tag = t.Tag;
                            // OnFixturesButtonClick runs only when screens are not set to always
                            // reload and the page is known to OpenPages or no OpenPages list
                            // exists.
                            if (!AppContext2.UserSettings.AlwaysReloadScreens && (this.OpenPages == null || this.OpenPages.Contains(this.paginaActual)))
                            {
                                this.OnFixturesButtonClick(this.FixturesButton, null);
                            }
                        }
                        else if (t.Content is TabControl childTabs)
                        {
                            // A nested TabControl is resolved through its own selected tab, so
                            // deeper levels recurse until a page or other content is reached.
                            this.LoadTabContent(childTabs);
                        }
                        else if (t.Content is string)
                        {
                            var str = (string)t.Content;
                            // The type name is first tried with a prefix and then as written, so
                            // both short and fully qualified names resolve; if neither resolves,
                            // the tab content stays a string and nothing is built.
                            var pageType = Type.GetType(StringTable.Get(251858602) + str);
                            if (pageType == null)
                                pageType = Type.GetType(str);
                            if (pageType != null)
                            {
                                Object objA = pageType.InvokeMember(StringTable.Get(251858561), BindingFlags.CreateInstance, null, null, null);
                                // Replacing the string makes the page persistent, so reselecting
                                // the tab reuses the instance instead of constructing a new one.
                                t.Content = objA;
                                // The recursive call reads the same selected tab, now holding the
                                // new object, so a basePage takes the loaded-page branch; any
                                // other type falls to the final branch and clears paginaActual.
                                this.LoadTabContent(aTabControl);
                            }
                        }
                        else if (t.Content is KeyValuePair<int, string>)
                        {
                            // The pair's Value names the page type and its Key is an integer
                            // handed to the new page.
                            var p1 = (KeyValuePair<int, string>)t.Content;
                            var str = p1.Value;
                            var pageType = Type.GetType(StringTable.Get(251858602) + str);
                            if (pageType == null)
                                pageType = Type.GetType(str);
                            if (pageType != null)
                            {
                                Object objA = pageType.InvokeMember(StringTable.Get(251858561), BindingFlags.CreateInstance, null, null, null);
                                // GetField finds only a public field; if the page type has none
                                // with that name, GetField returns null and SetValue throws, which
                                // ends up in the catch below.
                                objA.GetType().GetField(StringTable.Get(251858572)).SetValue(objA, p1.Key);
                                t.Content = objA;
                                this.LoadTabContent(aTabControl);
                            }
                        }
                        else
                        {
                            this.paginaActual = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(_s => { throw ex; }), null);
            }
        }

        /// <summary>
        /// The first-match order of the type checks matters: when one tag type derives from a later
        /// one, moving a check changes which handler runs. On success the tab strip's inner
        /// ScrollViewer, found four visual-tree levels down, is scrolled to the bottom.
        /// </summary>
        private void OnMainTabSelectionChanged(object aSender, SelectionChangedEventArgs aE)
        {
            try
            {
                var tabItem = MainTabs.SelectedItem as TabItem;
                if (tabItem != null)
                {
                    this.DetailGrid.Visibility = Visibility.Visible;
                    if (tabItem.Tag != null)
                    {
                        var baseObject = tabItem.Tag as BaseObject;
                        if (baseObject != null)
                        {
                            var memoryAddress = baseObject.MemoryAddress;
                            // Selecting a tab for the same object as before returns at once,
                            // skipping the header rebuild and the scroll.
                            if (this.CurrentMemoryAddress != memoryAddress)
                            {
                                this.CurrentMemoryAddress = memoryAddress;
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            // A tag that is not a BaseObject resets the address to -1, so the next
                            // entity tab never counts as a repeat of an earlier one.
                            this.CurrentMemoryAddress = -1;
                        }

                        // The badge is hidden before each refresh; only handlers that show it
                        // bring it back.
                        this.ClubBadgeBackground.Visibility = Visibility.Collapsed;
                        this.ClubBadge.Visibility = Visibility.Collapsed;
                        if (tabItem.Tag is PlayerStaff)
                        {
                            this.ShowPlayerDetails(tabItem);
                        }
                        else if (tabItem.Tag is Player)
                        {
                            this.ShowPlayerDetails2(tabItem);
                        }
                        else if (tabItem.Tag is Gamer)
                        {
                            this.ShowGamerDetails(tabItem);
                        }
                        else if (tabItem.Tag is Staff)
                        {
                            this.ShowStaffDetails(tabItem);
                        }
                        else if (tabItem.Tag is Agent)
                        {
                            this.ShowAgentDetails(tabItem);
                        }
                        else if (tabItem.Tag is Club)
                        {
                            this.ShowClubDetails(tabItem);
                        }
                        else if (tabItem.Tag is Nation)
                        {
                            this.ShowNationDetails(tabItem);
                        }
                        else if (tabItem.Tag is City)
                        {
                            // City, stadium, region, weather and official tabs get no detail
                            // panel, only their name in the status label.
                            this.ShowEmptyState();
                            this.StatusLabel.Content = ((City)tabItem.Tag).Name;
                        }
                        else if (tabItem.Tag is Stadium)
                        {
                            this.ShowEmptyState();
                            this.StatusLabel.Content = ((Stadium)tabItem.Tag).Name;
                        }
                        else if (tabItem.Tag is LocalRegion)
                        {
                            this.ShowEmptyState();
                            this.StatusLabel.Content = ((LocalRegion)tabItem.Tag).Name;
                        }
                        else if (tabItem.Tag is Weather)
                        {
                            this.ShowEmptyState();
                            this.StatusLabel.Content = ((Weather)tabItem.Tag).Name;
                        }
                        else if (tabItem.Tag is Official)
                        {
                            this.ShowEmptyState();
                            this.StatusLabel.Content = ((Official)tabItem.Tag).DisplayedName;
                        }
                        else if (tabItem.Tag is League)
                        {
                            // Whether league details or the empty state is shown depends on
                            // AppStatus.Level, but the league name is shown either way.
                            if (AppStatus.Level <= 0)
                                this.ShowEmptyState();
                            else
                                this.ShowLeagueDetails(tabItem);
                            this.StatusLabel.Content = ((League)tabItem.Tag).Name;
                        }
                        else
                        {
                            this.ShowEmptyState();
                        }
                    }
                    else
                        this.ShowEmptyState();
                }
                ((ScrollViewer)VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(
                    VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(this.MainTabs, 0), 0), 0), 0)).ScrollToBottom();
            }
            catch (Exception ex)
            {
                LogError(ex);
            }
        }

        public void ShowObjectTab(object aObj, bool aForceReload, string aScreenName)
        {
            try
            {
                // A BaseObject with a memory address of zero or less is ignored; objects that are
                // not BaseObjects always go through.
                if (!((aObj is BaseObject) && (((BaseObject)aObj).MemoryAddress <= 0)))
                {
                    if (aObj is AbstractClub)
                    {
                        var club = (AbstractClub)aObj;
                        // The object is rebuilt at the same memory address as a Nation or a Club,
                        // so the type checks below reach a concrete builder.
                        if (club.IsNation())
                            aObj = new Nation(club.MemoryAddress);
                        else
                            aObj = new Club(club.MemoryAddress);
                    }

                    if (aObj is PlayerStaff)
                    {
                        this.BuildPlayerStaffTabs(aObj);
                    }
                    else if (aObj is Player)
                    {
                        this.BuildPlayerTabs(aObj);
                    }
                    else if (aObj is Gamer)
                    {
                        this.BuildBasicStaffTabs(aObj);
                    }
                    else if (aObj is Staff)
                    {
                        this.BuildStaffTabs(aObj);
                    }
                    else if (aObj is Club)
                    {
                        this.ShowClub(aObj);
                    }
                    else if (aObj is Team)
                    {
                        // Teams and standings open the tab of the club they belong to.
                        this.ShowClub(((Team)aObj).Club);
                    }
                    else if (aObj is Standing)
                    {
                        this.ShowClub(((Standing)aObj).Team.Club);
                    }
                    else if (aObj is Nation)
                    {
                        this.ShowNation(aObj);
                    }
                    else if (aObj is Stadium)
                    {
                        this.ShowStadium(aObj);
                    }
                    else if (aObj is City)
                    {
                        this.AddCityTab(aObj);
                    }
                    else if (aObj is Agent)
                    {
                        this.AddAgentTab(aObj);
                    }
                    else if (aObj is LocalRegion)
                    {
                        this.ShowLocalRegion(aObj);
                    }
                    else if (aObj is Official)
                    {
                        this.AddOfficialTab(aObj);
                    }
                    else if (aObj is Injury)
                    {
                        this.ShowInjury(aObj);
                    }
                    else if (aObj is Weather)
                    {
                        this.ShowWeather(aObj);
                    }
                    else if (aObj is League)
                    {
                        this.ShowLeague(aObj);
                    }
                    else if (aObj is Award)
                    {
                        this.ShowAward(aObj);
                    }
                    else if (aObj is MediaSource)
                    {
                        this.AddMediaSourceTab(aObj);
                    }
                    else
                    {
                        // An object of an unknown type returns here, before any selection change.
                        return;
                    }

                    if (aForceReload)
                    {
                        // The newest tab is assumed to be the last item, so this relies on the
                        // builders appending their tab to the end.
                        MainTabs.SelectedIndex = MainTabs.Items.Count - 1;
                        if (!string.IsNullOrEmpty(aScreenName) && this.MainTabs.SelectedItem is ClosableTabItem)
                        {
                            var tabItem = (ClosableTabItem)MainTabs.SelectedItem;
                            if (tabItem.Content is TabControl screenTabs)
                            {
                                for (var index = 0; index < screenTabs.Items.Count; ++index)
                                {
                                    var t = (TabItem)screenTabs.Items[index];
                                    // Only inner tabs whose content still equals the screen name
                                    // match, which happens while the content is the unbuilt
                                    // type-name string. Looping continues after a match, so the
                                    // last matching tab is the one selected.
                                    if (t.Content.Equals(aScreenName))
                                        screenTabs.SelectedIndex = index;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown to the user and also logged, and the method returns normally.
                this.ShowError(ex, StringTable.Get(251858584) + ex.Message, StringTable.Get(251875211));
                this.LogError(ex);
            }
        }

        public searchPage OpenSearchTab()
        {
            var searchPage = new searchPage();
            // The closable tab starts in the normal image state and is selected at once, so the
            // selection-change handling runs for it.
            var tabItem = new ClosableTabItem
            {
                Header = getString(StringTable.Get(251858291)),
                Content = searchPage
            };

            tabItem.SetImageState(ImageState.Normal);
            this.MainTabs.Items.Add(tabItem);
            this.MainTabs.SelectedItem = tabItem;
            // The page is returned so the caller can fill in or start the search.
            return searchPage;
        }

        public void OpenShortlistTab(string aPath)
        {
            var page = new shortlists();
            var tabItem = new ClosableTabItem()
            {
                Header = getString(StringTable.Get(251858212)) + StringTable.Get(251878798) + Path.GetFileNameWithoutExtension(aPath),
                Content = page
            };

            tabItem.SetImageState(ImageState.Normal);
            this.MainTabs.Items.Add(tabItem);
            // The shortlist is loaded after the tab joins MainTabs but before it is selected.
            page.viewShortList(aPath);
            this.MainTabs.SelectedItem = tabItem;
        }

        public void FocusSearchTab()
        {
            // Tabs are matched by reference to ResultsPage, so nothing changes when it is null or
            // no longer held by any tab.
            if (this.ResultsPage != null)
            {
                for (var index = 0; index < this.MainTabs.Items.Count; ++index)
                {
                    var tabItem = (TabItem)this.MainTabs.Items[index];
                    if (tabItem.Content == this.ResultsPage)
                    {
                        this.MainTabs.SelectedIndex = index;
                        break;
                    }
                }
            }
        }
    }
}
