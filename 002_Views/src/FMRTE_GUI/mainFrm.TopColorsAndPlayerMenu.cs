/*
 * Sets the main window's title bar (colours, name, club or league label, nation label, flag and
 * badge) for the object shown in a tab, and builds the player context menu. The per-type methods
 * read a person, club, nation or league from the tab's Tag and fill lblCurrentName, lblClub and
 * lblNation. Colouring is handed to setTopColorClub or setTopColorNation, which choose a
 * KitAndColours entry for the brushes and badge; setLeagueTopColors colours straight from the
 * league. Every colour method except setDefaultTopBar wraps its work in a try and passes
 * exceptions to createErrorLog. createPlayersContextMenu builds a new menu on each call from the
 * settings' shortlists and the ActionManager's registered player commands.
 */
using FMRTE_Framework.Settings;
using FMRTE_Framework.GameObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Navigation;
using FMRTE_GUI.UserControls;
using FMRTE_GUI.Pages;
using FMRTE_Framework.ActionsCenter;

namespace FMRTE_GUI
{
    internal partial class mainFrm : Window
    {
        /// <summary>
        /// Fills the title bar for a person's tab. Any exception is logged, and the bar stays as
        /// far as it got.
        /// </summary>
        private void setGamerTopColors(TabItem item)
        {
            try
            {
                // If the Tag holds another type, the as-cast gives null and the first member
                // access throws before any label changes.
                var tmpGamer = item.Tag as Gamer;
                lblCurrentName.Content = tmpGamer.DisplayedName + " - " + tmpGamer.Age + " - " + getString("lang1093");
                // With a contract, the club supplies the colours, badge and label. Otherwise the
                // bar takes the nation's colours, and lblClub shows, in order of preference, the
                // national team with its job, the team's club with its job, or the fallback text.
                if (tmpGamer.HasContract)
                {
                    lblClub.Content = tmpGamer.Contract.Club.ShortName;
                    lblClub.Tag = tmpGamer.Contract.Club;
                    setTopColorClub(tmpGamer.Contract.Club);
                }
                else
                {
                    setTopColorNation(tmpGamer.Nation);
                    if (tmpGamer.NationalTeam != null)
                    {
                        lblClub.Content = tmpGamer.NationalTeam + " - " + tmpGamer.NationalTeamJob;
                        // The Tag is a Nation built from the national team's ClubAddress, not the
                        // gamer's own Nation, so it matches the team named in the label text.
                        lblClub.Tag = new Nation(tmpGamer.NationalTeam.ClubAddress);
                    }
                    else if (tmpGamer.Team != null)
                    {
                        lblClub.Content = tmpGamer.Team.Club.ShortName + " - " + tmpGamer.TeamJob;
                        lblClub.Tag = new Club(tmpGamer.Team.ClubAddress);
                    }
                    else
                    {
                        lblClub.Content = getString("lang1530");
                        // The Tag is cleared so that no club or nation from an earlier tab stays
                        // attached to the fallback text.
                        lblClub.Tag = null;
                    }
                }

                lblNation.Content = tmpGamer.Nation.Name;
                lblNation.Tag = tmpGamer.Nation;
                // The old flag is cleared before SetNationSmallFlag is called, so an earlier flag
                // does not remain if no new image is set.
                topNationImage.Source = null;
                SetNationSmallFlag(tmpGamer.Nation.ID);
                topNationImage.Visibility = Visibility.Visible;
                // Within this file, only person tabs make gridClicableInfo visible.
                // setDefaultTopBar and setLeagueTopColors collapse it, and the club and nation
                // setters leave it as it is.
                gridClicableInfo.Visibility = Visibility.Visible;
            }
            catch (Exception erro)
            {
                createErrorLog(erro);
            }
        }

        /// <summary>
        /// Restores the neutral bar when no object is shown. TryFindResource returns null for a
        /// missing key: the background is then left unchanged, but the foreground is assigned as
        /// found. Only lblCurrentName's foreground is reset; the other labels keep their last
        /// brushes.
        /// </summary>
        private void setDefaultTopBar()
        {
            // -1 is the value this file stores when the bar shows no person, club or nation.
            // setLeagueTopColors stores it as well.
            currentDisplayed_BaseObjectAddress = -1;
            var topBar = Application.Current.TryFindResource("BrightBlueColorBrush") as SolidColorBrush;
            var foreGround = Application.Current.TryFindResource("WhiteColorBrush") as SolidColorBrush;
            if (topBar != null)
            {
                canvasTitleBar.Background = topBar;
            }

            lblCurrentName.Content = "FootballManagerRTE - Research Edition";
            lblCurrentName.Foreground = foreGround;
            gridClicableInfo.Visibility = Visibility.Collapsed;
            clubBadgeBackground.Visibility = Visibility.Collapsed;
            clubBadge.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Colours the bar from the league's own background and foreground colours and hides the
        /// clickable info and both badges. No label text is changed here.
        /// </summary>
        private void setLeagueTopColors(TabItem item)
        {
            try
            {
                var temp_league = item.Tag as League;
                currentDisplayed_BaseObjectAddress = -1;
                gridClicableInfo.Visibility = Visibility.Collapsed;
                clubBadgeBackground.Visibility = Visibility.Collapsed;
                clubBadge.Visibility = Visibility.Collapsed;
                
                SolidColorBrush TmpBReference = new SolidColorBrush(temp_league.BackgroudColor);
                // A frozen brush can no longer be modified, so WPF does not need to track changes
                // to it, and it can be shared across threads.
                TmpBReference.Freeze();
                canvasTitleBar.Background = TmpBReference;

                SolidColorBrush TmpFReference = new SolidColorBrush(temp_league.ForegroundColor);
                TmpFReference.Freeze();
                // All four labels share one foreground brush. setTopColorClub and
                // setTopColorNation colour the same four labels.
                lblClub.Foreground = TmpFReference;
                lblCurrentName.Foreground = TmpFReference;
                lblSeparator.Foreground = TmpFReference;
                lblNation.Foreground = TmpFReference;

            }
            catch (Exception ex)
            {
                createErrorLog(ex);
            }
        }

        private void setClubTopColors(TabItem item)
        {
            try
            {
                // A Tag that is not a Club makes tmpC null, and the next line throws into the
                // catch.
                var tmpC = item.Tag as Club;
                lblCurrentName.Content = tmpC.Name;
                setTopColorClub(tmpC);

                lblNation.Content = tmpC.Nation.Name;
                lblNation.Tag = tmpC.Nation;
                topNationImage.Source = null;
                SetNationSmallFlag(tmpC.Nation.ID);
                topNationImage.Visibility = Visibility.Visible;

                var teams = tmpC.Teams;
                // The first team's league stands for the club. For example, a club whose Teams
                // array is empty, or whose first league has an empty name, gets lblClub and the
                // separator collapsed and the label's Tag cleared.
                if (teams != null && teams.Length > 0 && tmpC.Teams[0].League.Name != string.Empty)
                {
                    lblClub.Content = tmpC.Teams[0].League.Name;
                    lblClub.Tag = tmpC.Teams[0].League;
                }
                else
                {
                    lblClub.Visibility = Visibility.Collapsed;
                    lblSeparator.Visibility = Visibility.Collapsed;
                    lblClub.Tag = null;
                }
            }
            catch (Exception erro)
            {
                createErrorLog(erro);
            }
        }

        private void setNationTopColors(TabItem item)
        {
            try
            {
                // A Tag that is not a Nation gives null, and the next line throws into the catch.
                var tmpC = item.Tag as Nation;
                lblCurrentName.Content = tmpC.Name;
                var c = new Club((uint)tmpC.MemoryAddress);
                setTopColorNation(tmpC);
                // setTopColorNation only ever shows clubBadgeBackground, so clubBadge is hidden
                // here to stop a club badge from an earlier tab showing.
                clubBadge.Visibility = Visibility.Hidden;
                lblNation.Content = tmpC.Continent.Name;
                // The label now shows a continent rather than a Nation, so its Tag is cleared.
                lblNation.Tag = null;

                topNationImage.Source = null;
                SetNationSmallFlag(tmpC.ID);
                topNationImage.Visibility = Visibility.Visible;

                // A nation with no teams gets the fallback text, as an empty league name does.
                if (tmpC.Teams != null && tmpC.Teams[0].League.Name != string.Empty)
                {
                    lblClub.Content = tmpC.Teams[0].League.Name;
                    lblClub.Tag = tmpC.Teams[0].League;
                }
                else
                {
                    lblClub.Content = "lang1553";
                    lblClub.Tag = null;
                }
            }
            catch (Exception erro)
            {
                createErrorLog(erro);
            }
        }

        /// <summary>
        /// Colours the bar for a club. The brush pair comes from the last KitAndColours entry whose
        /// Team matches the club's first team, or else from the home-kit shirt entry. That home
        /// shirt, when present, also supplies both badges.
        /// </summary>
        private void setTopColorClub(Club tmpC)
        {
            KitAndColours group = null;
            bool hadColorsDefined = false;
            // Every title bar but the league's comes through here or setTopColorNation, so the
            // league label that a club without a league collapsed is shown again.
            lblClub.Visibility = Visibility.Visible;
            lblSeparator.Visibility = Visibility.Visible;
            try
            {
                try
                {
                    // Last with a predicate throws when nothing matches, including on an empty
                    // list. A null KitsAndColours or Teams list, or an empty Teams array, also
                    // throws. Each of these cases ends with group set to null.
                    group = tmpC.KitsAndColours.ToList().Last(k => k.Team == tmpC.Teams[0].ID);
                }
                catch
                {
                    group = null;
                }

                if ((tmpC.KitsAndColours != null) && (group != null))
                {
                    SolidColorBrush TmpReference = new SolidColorBrush(group.Background);
                    TmpReference.Freeze();
                    canvasTitleBar.Background = TmpReference;
                    
                    SolidColorBrush TmpReference2 = new SolidColorBrush(group.Foreground);
                    TmpReference2.Freeze();
                    lblClub.Foreground = TmpReference2;
                    lblCurrentName.Foreground = TmpReference2;
                    lblSeparator.Foreground = TmpReference2;
                    lblNation.Foreground = TmpReference2;

                    // This flag stops the home shirt below from overriding the team's colours,
                    // while still letting it provide the badge.
                    hadColorsDefined = true;
                }

                KitAndColours shirt = null;
                // Find returns the first home-kit shirt entry or null. The assignment inside the
                // condition keeps that entry for the badge and the fallback colours.
                if ((tmpC.KitsAndColours != null) && (tmpC.KitsAndColours.Count > 0) && ((shirt = tmpC.KitsAndColours.Find(delegate(KitAndColours c)
                {
                    return ((c.KitType == KitTypes.Shirt) && (c.KitNumber == KitNumber.HomeKit));
                })) != null))
                {
                    clubBadgeBackground.Visibility = Visibility.Visible;
                    clubBadge.Visibility = Visibility.Visible;
                    // Both badge controls load from the same shirt entry under the current theme
                    // path.
                    clubBadge.loadBadge(CurrentThemePath, shirt);
                    clubBadgeBackground.loadBadge(CurrentThemePath, shirt);
                    
                    if (!hadColorsDefined)
                    {
                        SolidColorBrush TmpReference = new SolidColorBrush(shirt.Background);
                        TmpReference.Freeze();
                        canvasTitleBar.Background = TmpReference;
                        
                        SolidColorBrush TmpReference2 = new SolidColorBrush(shirt.Foreground);
                        TmpReference2.Freeze();
                        lblClub.Foreground = TmpReference2;
                        lblCurrentName.Foreground = TmpReference2;
                        lblSeparator.Foreground = TmpReference2;
                        lblNation.Foreground = TmpReference2;
                    }
                }
                else
                {
                    // Both badges are hidden here, so no badge of an earlier club stays.
                    clubBadgeBackground.Visibility = Visibility.Hidden;
                    clubBadge.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception erro)
            {
                createErrorLog(erro);
            }
        }

        /// <summary>
        /// Colours the bar for a nation by reading kit data through a Club built at the nation's
        /// memory address. The brush pair comes from the last REAL_PlayersHair entry. The badge
        /// comes from the home-kit Text entry, or from the home-kit Shirt entry when there is no
        /// Text entry, and that same entry colours the bar when no hair entry was found.
        /// </summary>
        private void setTopColorNation(Nation tmpC)
        {
            KitAndColours group = null;
            bool hadColorsDefined = false;
            lblClub.Visibility = Visibility.Visible;
            lblSeparator.Visibility = Visibility.Visible;
            try
            {
                var currentAddress = new Club((uint)tmpC.MemoryAddress);
                try
                {
                    // As in setTopColorClub, a null list or a list with no match throws here, and
                    // group stays null.
                    group = currentAddress.KitsAndColours.ToList().Last(k => k.KitType == KitTypes.REAL_PlayersHair);
                }
                catch
                {
                    group = null;
                }
                
                if ((currentAddress.KitsAndColours != null) && (group != null))
                {
                    SolidColorBrush TmpReference = new SolidColorBrush(group.Background);
                    TmpReference.Freeze();
                    canvasTitleBar.Background = TmpReference;
                    
                    SolidColorBrush TmpReference2 = new SolidColorBrush(group.Foreground);
                    TmpReference2.Freeze();
                    lblClub.Foreground = TmpReference2;
                    lblCurrentName.Foreground = TmpReference2;
                    lblSeparator.Foreground = TmpReference2;
                    lblNation.Foreground = TmpReference2;

                    hadColorsDefined = true;
                }

                KitAndColours shirt = null;
                try
                {
                    // The empty branches exist only for the assignment inside each condition. Text
                    // is tried first, then Shirt; if neither is found, shirt remains null.
                    if ((currentAddress.KitsAndColours != null) && (currentAddress.KitsAndColours.Count > 0) && ((shirt = currentAddress.KitsAndColours.Find(delegate(KitAndColours c)
                    {
                        return ((c.KitType == KitTypes.Text) && (c.KitNumber == KitNumber.HomeKit));
                    })) != null))
                    {
                    }
                    else
                    {
                        if ((currentAddress.KitsAndColours != null) && (currentAddress.KitsAndColours.Count > 0) && ((shirt = currentAddress.KitsAndColours.Find(delegate(KitAndColours c)
                        {
                            return ((c.KitType == KitTypes.Shirt) && (c.KitNumber == KitNumber.HomeKit));
                        })) != null))
                        {
                        }
                    }
                }
                catch
                {
                }

                
                // Only clubBadgeBackground is shown, loaded with the nation's ID and the chosen
                // entry. clubBadge is left to the caller, and setNationTopColors hides it.
                if ((currentAddress.KitsAndColours != null) && (shirt != null))
                {
                    clubBadgeBackground.Visibility = Visibility.Visible;
                    clubBadgeBackground.loadNationBadge(CurrentThemePath, tmpC.ID, shirt);

                    if (!hadColorsDefined)
                    {
                        SolidColorBrush TmpReference = new SolidColorBrush(shirt.Background);
                        TmpReference.Freeze();
                        canvasTitleBar.Background = TmpReference;

                        SolidColorBrush TmpReference2 = new SolidColorBrush(shirt.Foreground);
                        TmpReference2.Freeze();
                        lblClub.Foreground = TmpReference2;
                        lblCurrentName.Foreground = TmpReference2;
                        lblSeparator.Foreground = TmpReference2;
                        lblNation.Foreground = TmpReference2;
                    }
                }
            }
            catch (Exception erro)
            {
                createErrorLog(erro);
            }
        }

        private void pageLoader_Navigated(object sender, NavigationEventArgs e)
        {
            try
            {
            }
            catch (Exception erro)
            {
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback(delegate {
                    return null;
                }), null);
                createErrorLog(erro);
            }
        }
        
		/// <summary>
		/// Builds a new ContextMenu and stores it in playerContextMenu, replacing the previous one.
		/// The fixed items come first: copy name, copy ID, the history item and the two shortlist
		/// actions, with separators between them.
		/// </summary>
		private void createPlayersContextMenu()
        {
            try
            {
                // Records the shortlist count the menu is built from, or -1 when the list is null.
                if (FMRTESettings.Config.Shortlists != null)
                {
                    this.lastPlayerContextMenuShortlists = FMRTESettings.Config.Shortlists.Count;
                }
                else
                {
                    this.lastPlayerContextMenuShortlists = -1;
                }

                playerContextMenu = new ContextMenu();
                var TmpMenuItem = new MenuItem();
                TmpMenuItem.Click += MenuCopyName_Click;
                TmpMenuItem.Header = getString("lang1402");
                playerContextMenu.Items.Add(TmpMenuItem);

                TmpMenuItem = new MenuItem();
                TmpMenuItem.Click += MenuCopyID_Click;
                TmpMenuItem.Header = getString("lang1403", "lang1005");
                playerContextMenu.Items.Add(TmpMenuItem);
                playerContextMenu.Items.Add(new Separator());

                TmpMenuItem = new MenuItem();
                TmpMenuItem.Click += MenuNewHistoryPoint_Click;
                TmpMenuItem.Header = getString("lang1530");
                playerContextMenu.Items.Add(TmpMenuItem);
                playerContextMenu.Items.Add(new Separator());

                TmpMenuItem = new MenuItem();
                TmpMenuItem.Click += MenuAddToNewShortlist_Click;
                TmpMenuItem.Header = getString("lang1531");
                playerContextMenu.Items.Add(TmpMenuItem);

                TmpMenuItem = new MenuItem();
                TmpMenuItem.Click += MenuAddToExistingShortlist_Click;
                TmpMenuItem.Header = getString("lang1532");
                playerContextMenu.Items.Add(TmpMenuItem);
                
                // The method returns here when Shortlists is null or empty. In that case neither
                // the shortlist submenu nor the command categories are added, even if commands are
                // registered.
                if ((FMRTESettings.Config.Shortlists == null) || (FMRTESettings.Config.Shortlists.Count <= 0))
                {
                    return;
                }

                TmpMenuItem = new MenuItem();
                TmpMenuItem.Header = getString("lang1539");
                playerContextMenu.Items.Add(new Separator());
                foreach (var item in FMRTESettings.Config.Shortlists)
                {
                    // Entries whose name reads as empty are skipped, but the submenu is still
                    // added even if every entry is skipped. Each kept item carries its shortlist
                    // entry in its Tag.
                    var tmpName = shortlists.readShortlistName(item);
                    if (tmpName == string.Empty)
                    {
                        continue;
                    }
                    var TmpSecundaryMenuItem = new MenuItem();
                    TmpSecundaryMenuItem.Click += MenuPlayerAddToShortList;
                    TmpSecundaryMenuItem.Header = getString("lang1537") + " - " + tmpName;
                    TmpSecundaryMenuItem.Tag = item;
                    TmpMenuItem.Items.Add(TmpSecundaryMenuItem);
                }
                playerContextMenu.Items.Add(TmpMenuItem);
                
                // The result maps each category name to its list of commands. Each category
                // becomes a submenu, and every command item carries its command string in its Tag.
                var categories = ActionManager.listRegisteredCommandsWithCategory(FMRTE_Framework.ActionsCenter.DestinationType.Player);
                if (categories.Count > 0)
                {
                    var item = new MenuItem();
                    item.Header = getString("lang1547");
                    foreach (var category in categories.Keys)
                    {
                        List<string> tmpCList = null;
                        if (categories.TryGetValue(category, out tmpCList))
                        {
                            var tmpCatItem = new MenuItem();
                            tmpCatItem.Header = category;
                            foreach (var command in tmpCList)
                            {
                                var TmpSecundaryMenuItem = new MenuItem();
                                TmpSecundaryMenuItem.Header = getString("lang1538") + command;
                                TmpSecundaryMenuItem.Tag = command;
                                TmpSecundaryMenuItem.Click += MenuPlayerApplyCommand;
                                tmpCatItem.Items.Add(TmpSecundaryMenuItem);
                            }
                            item.Items.Add(tmpCatItem);
                        }
                    }
                    playerContextMenu.Items.Add(new Separator());
                    playerContextMenu.Items.Add(item);
                }
            }
            catch (Exception erro) { createErrorLog(erro); }
        }

        private void MenuStaffApplyCommand(object sender, RoutedEventArgs e)
        {
            throw new Exception("lang1541");
        }

        private void FavoriteMenuShowGamerProfile(object sender, RoutedEventArgs e)
        {
            // e.Source is the menu item that was clicked. Its Tag must hold a boxed int address,
            // since any other type makes the unboxing cast throw.
            var item = e.Source as MenuItem;
            var address = (int)item.Tag;
            genericAddTabItem(new Gamer(address), true);
        }

        private void FavoriteMenuShowNation(object sender, RoutedEventArgs e)
        {
            var item = e.Source as MenuItem;
            var address = (int)item.Tag;
            // The int address is cast to uint for the Nation constructor and opened as a new tab.
            genericAddTabItem(new Nation((uint)address), true);
        }

        private void FavoriteMenuShowClub(object sender, RoutedEventArgs e)
        {
            var item = e.Source as MenuItem;
            var address = (int)item.Tag;
            // Same path as the nation handler, but a Club is built from the address.
            genericAddTabItem(new Club((uint)address), true);
        }

        private void MenuPlayerRunCommand(object sender, RoutedEventArgs e)
        {
            var item = e.Source as MenuItem;
            // The Tag holds the command string, and ActionManager.doActions runs it by that name.
            var command = (string)item.Tag;
            ActionManager.doActions(command);
        }

        private void MenuPlayerApplyCommand(object sender, RoutedEventArgs e)
        {
            throw new Exception("lang1540");
        }

        private void MenuPlayerAddToShortList(object sender, RoutedEventArgs e)
        {
            throw new Exception("lang0041");
        }

        private void MenuAddToExistingShortlist_Click(object sender, RoutedEventArgs e)
        {
            throw new Exception("lang0041");
        }

        private void MenuNewHistoryPoint_Click(object sender, RoutedEventArgs e)
        {
            throw new Exception("lang0041");
        }

        private void MenuAddToNewShortlist_Click(object sender, RoutedEventArgs e)
        {
            throw new Exception("lang0041");
        }

        private void MenuCopyName_Click(object sender, RoutedEventArgs e)
        {
            throw new Exception("lang0041");
        }

        private void MenuCopyID_Click(object sender, RoutedEventArgs e)
        {
            throw new Exception("lang0041");
        }

        private void MenuCopyNameStaff_Click(object sender, RoutedEventArgs e)
        {
            throw new Exception("lang0041");
        }
    }
}
