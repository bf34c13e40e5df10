/*
 * Handles the main window's search tab, its search-option checkboxes and the header strip that
 * describes the person in the selected tab. Each search DoWork handler runs off the UI thread and
 * only if its flag in FMRTESettings.Config is set. It filters one list of fmDataContext either by
 * exact ID (int argument) or by a case-insensitive pattern on a name (string argument), then
 * marshals the result to fillSearchList through searchLoader's dispatcher. The header methods cast
 * the TabItem's Tag to a person type, fill lblCurrentName, lblClub and lblNation, and pick club or
 * nation colours. The Club or Nation stored in each label's Tag is what lblClub_Click and
 * lblNation_Click later open.
 */
using FMRTE_Framework.Settings;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using FMRTE_Framework;
using FMRTE_GUI.Pages;
using System.Windows.Navigation;
using System.Text.RegularExpressions;
using System.Windows.Threading;
using FMRTE_Framework.GameObjects;



namespace FMRTE_GUI
{
    /// <summary>
    /// Interaction logic for mainFrm.xaml
    /// </summary>
    partial class mainFrm : Window
    {
        #region Search Tab

        // Search Tab


        private void workerSearchStaff_DoWork(object sender, DoWorkEventArgs e)
        {
            // Assigned only in the branch that runs; no result is posted when the flag is off or
            // the argument is neither int nor string.
            List<Staff> l;

            // The unbraced if binds the following else to the type check, so a disabled flag skips
            // both branches and no list is sent.
            if (FMRTESettings.Config.SearchForStaff)
                if (e.Argument is int)
                {

                    int id = (int)e.Argument;
                    // FindAll builds a new list, possibly empty; an empty list is still passed on
                    // to the UI.
                    l = fmDataContext.Staff.FindAll((Staff s) =>
                         {
                             return (s.ID == id);
                         }
                          );
                    // Dispatcher.Invoke runs fillSearchList synchronously on searchLoader's
                    // thread, so the worker waits until the results have been added.
                    searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Staff>(fillSearchList<Staff>), l);
                }
                else
                    if (e.Argument is string)
                    {
                        string s = (string)e.Argument;

                        l = fmDataContext.Staff.FindAll((Staff p) =>
                        {
                            // Matches on DisplayedName, so the pattern is tested against each
                            // staff member's shown name.
                            return (CompararStingsRegex(p.DisplayedName, s));
                        }
                             );
                        searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Staff>(fillSearchList<Staff>), l);

                    }
        }


        /// <summary>
        /// Same flow as the staff search, but gated by SearchForAwards and matching award names.
        /// </summary>
        private void workerSearchAwards_DoWork(object sender, DoWorkEventArgs e)
        {
            List<Award> l;
            if (FMRTESettings.Config.SearchForAwards)
                if (e.Argument is int)
                {
                    int id = (int)e.Argument;

                    l = fmDataContext.Awards.FindAll((Award p) =>
                    {
                        return (p.ID == id);
                    }
                         );
                    searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Award>(fillSearchList<Award>), l);
                }
                else
                    if (e.Argument is string)
                    {
                        string s = (string)e.Argument;

                        l = fmDataContext.Awards.FindAll((Award p) =>
                        {
                            return (CompararStingsRegex(p.Name, s));
                        }
                             );
                        searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Award>(fillSearchList<Award>), l);
                    }
        }

        /// <summary>
        /// Same flow as the other searches, written with anonymous delegates instead of lambdas,
        /// matching on MediaSource.Name.
        /// </summary>
        private void workerSearchMediaSources_DoWork(object sender, DoWorkEventArgs e)
        {
            List<MediaSource> l;
            if (FMRTESettings.Config.SearchForMediaSources)
                if (e.Argument is int)
                {
                    int id = (int)e.Argument;

                    l = fmDataContext.MediaSources.FindAll(delegate(MediaSource p)
                    {
                        return (p.ID == id);
                    }
                         );
                    searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<MediaSource>(fillSearchList<MediaSource>), l);
                }
                else
                    if (e.Argument is string)
                    {
                        string s = (string)e.Argument;

                        l = fmDataContext.MediaSources.FindAll(delegate(MediaSource p)
                        {
                            return (CompararStingsRegex(p.Name, s));
                        }
                             );
                        searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<MediaSource>(fillSearchList<MediaSource>), l);
                    }
        }


        /// <summary>
        /// The search text is used as a regular expression pattern (text that is not a valid
        /// pattern is matched as a literal), and the match
        /// is case-insensitive and unanchored: "ron" matches both "Ronaldo" and "Aaron", and "."
        /// matches any character. A null txt1 makes Regex.IsMatch throw.
        /// </summary>
        private static bool CompararStingsRegex(string txt1, string txt)
        {
            // The pattern is parsed separately for each candidate name, so an invalid pattern
            // throws and falls back once per item.
            try
            {
                // IsMatch already returns the answer; the if/else only restates it.
                if (Regex.IsMatch(txt1, txt, RegexOptions.IgnoreCase))
                    return true;
                else
                    return false;
            }
            catch (ArgumentException)
            {
                // Example: "Ron(" is not a valid pattern, so it is escaped to "Ron\(" and matches
                // only that literal text. ArgumentNullException also derives from
                // ArgumentException, so a null input lands here too; the retry throws again and
                // the exception leaves FindAll.
                return Regex.IsMatch(txt1, Regex.Escape(txt), RegexOptions.IgnoreCase);
            }

        }





        /// <summary>
        /// Runs on the UI thread via the workers' Invoke, once per entity type with results, so the
        /// search page receives separate lists for staff, awards and media sources.
        /// </summary>
        public void fillSearchList<T>(List<T> r)
        {
            try
            {
                if (searchLoader != null)
                    this.searchLoader.addItem<T>(r);
            }
            catch (Exception e)
            {
                // Any failure while adding items is shown to the user with the localized
                // search-error prefix, not rethrown to the worker.
                MessageBox.Show(Properties.Resources.mainFrmMessSearchErro + e.Message);
            }
        }

        #endregion

        /// <summary>
        /// The clear button is enabled only while the search box holds text.
        /// </summary>
        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (txtSearch.Text != String.Empty)
                btnClearSearchBox.IsEnabled = true;
            else
                btnClearSearchBox.IsEnabled = false;
        }

        /// <summary>
        /// Runs on every navigation of searchLoader. When it shows a searchPage, clearEvents is
        /// called before the window's item-added handler is attached.
        /// </summary>
        private void searchLoader_Navigated(object sender, NavigationEventArgs e)
        {
            if (searchLoader.Content is searchPage)
            {
                ((searchPage)searchLoader.Content).clearEvents();
                ((searchPage)searchLoader.Content).EventOnItemAdded += new searchPage.NewItemAddedDelegate(mainFrm_EventOnItemAdded);
            }
        }



        /// <summary>
        /// When results arrive while another tab is selected, the tab at index 1 gets a red
        /// foreground. Nothing here resets that colour.
        /// </summary>
        void mainFrm_EventOnItemAdded()
        {
            if (mainTabControl.SelectedIndex != 1)
            {
                if (mainTabControl.Items[1] is TabItem)
                {
                    TabItem ti = (mainTabControl.Items[1] as TabItem);
                    var brush = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    // Freezing makes the brush read-only, which WPF requires before a brush can be
                    // shared freely.
                    brush.Freeze();
                    ti.Foreground = brush;
                }
            }
        }

        private void listSearchItems_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }



        #region Search Options
        /// <summary>
        /// Wires close-on-outside-click behaviour for the options popup. Each call adds another set
        /// of handlers, so it is meant to run once.
        /// </summary>
        private void serachOptionsPopup()
        {

            container.MouseDown += (sender, e) =>
            {
                // While the container holds SubTree capture, clicks outside its children are
                // reported with the container itself as OriginalSource. Those clicks close the
                // popup, and clicks on inner controls do not.
                if (Mouse.Captured == container && e.OriginalSource == container)
                    popup.IsOpen = false;
            };
            // Leaving the container with the mouse also closes the popup.
            container.MouseLeave += (param0, param1) =>
            {
                this.popup.IsOpen = false;
            };

            // Losing keyboard focus closes the popup, but only if it is open.
            container.LostKeyboardFocus += delegate
            {
                if (this.popup.IsOpen) { this.popup.IsOpen = false; }
            };


            popup.Opened += (param0, param1) =>
            {
                // SubTree capture keeps mouse input routed to the container and its descendants,
                // which makes the outside-click check above possible.
                Mouse.Capture(this.container, CaptureMode.SubTree);
            };

            popup.Closed += (param0, param1) =>
            {
                // Capture is released only if the container still owns it, so a capture taken by
                // another element is left alone.
                if (Mouse.Captured == container)
                    Mouse.Capture(container, CaptureMode.None);
            };
        }



        /// <summary>
        /// Copies all ten checkbox states into the config. SearchForAwards and
        /// SearchForMediaSources are not written here. The (bool) cast throws if a checkbox is in
        /// its null (indeterminate) state.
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
        /// Reverse of saveSerachOptions: the config flags set the checkboxes, for example when the
        /// options UI is shown.
        /// </summary>
        private void loadSearchOptions()
        {
            this.chk_srchCities.IsChecked = FMRTESettings.Config.SearchForCities;
            this.chk_srchCompetitions.IsChecked = FMRTESettings.Config.SearchForCompetitions;
            this.chk_srchInjuries.IsChecked = FMRTESettings.Config.SearchForInjuries;
            this.chk_srchNations.IsChecked = FMRTESettings.Config.SearchForNations;
            this.chk_srchOfficials.IsChecked = FMRTESettings.Config.SearchForOfficials;
            this.chk_srchPlayers.IsChecked = FMRTESettings.Config.SearchForPlayers;
            this.chk_srchStadiums.IsChecked = FMRTESettings.Config.SearchForStadiums;
            this.chk_srchStaff.IsChecked = FMRTESettings.Config.SearchForStaff;
            this.chk_srchTeams.IsChecked = FMRTESettings.Config.SearchForTeams;
            this.chk_srchWeather.IsChecked = FMRTESettings.Config.SearchForWeather;
        }

        /// <summary>
        /// Every search checkbox click rewrites all ten flags, whichever box was clicked. The next
        /// search run therefore reads the current UI state.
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

        #region Click Operation

        /// <summary>
        /// lblClub.Tag is set by the header methods below and is null when there is no club to
        /// open, so the click then does nothing.
        /// </summary>
        private void lblClub_Click(object sender, RoutedEventArgs e)
        {
            if (lblClub.Tag != null)
                genericAddTabItem(lblClub.Tag, true);
        }
        private void lblNation_Click(object sender, RoutedEventArgs e)
        {
            if (lblNation.Tag != null)
                genericAddTabItem(lblNation.Tag, true);
        }


        private void SetNationSmallFlag(int ID)
        {
            try
            {
                if (ID > 0)
                {
                    BitmapImage bImgPath = new BitmapImage();
                    bImgPath.BeginInit();
                    bImgPath.UriSource = new Uri("file://" + CurrentThemePath + @"Flags/" + ID + ".png", UriKind.Absolute);
                    bImgPath.EndInit();
                    topNationImage.Source = null;
                    topNationImage.Source = bImgPath;
                    bImgPath = null;
                    topNationImage.Visibility = Visibility.Visible;
                }
                else
                {
                    topNationImage.Source = null;
                    topNationImage.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception) { }

        }
        #endregion


        #region Set Player, Staff and Agent Top Colors

        /// <summary>
        /// Fills the header for a PlayerStaff tab. Any exception (a Tag of another type, a null
        /// Nation or Club) goes to createErrorLog. Labels already set before the failure keep their
        /// new values, and the rest keep the previous tab's values.
        /// </summary>
        private void setPlayerStaffTopColors(TabItem item)
        {
            try
            {
                PlayerStaff staff = (PlayerStaff)item.Tag;
                sbyte number = staff.Number;
                // The sbyte is widened to int. The shirt number prefixes the name only when it is
                // positive: 10 gives "10" + the number resource + name, while 0 or -1 omits it.
                int n = number;

                if (n <= 0)
                    lblCurrentName.Content = staff.DisplayedName + Properties.Resources.mainFrmPrimitiveInfoAndValue + staff.Age + Properties.Resources.mainFrmPrimitiveInfoAge + getString(Dictionaries.Language.ID) + Properties.Resources.mainFrmPrimitiveInfoID;
                else
                    lblCurrentName.Content = n + Properties.Resources.mainFrmPrimitiveInfoNumber + staff.DisplayedName + Properties.Resources.mainFrmPrimitiveInfoAndValue + staff.Age + Properties.Resources.mainFrmPrimitiveInfoAge + getString(Dictionaries.Language.ID) + Properties.Resources.mainFrmPrimitiveInfoID;

                // A loan contract takes priority over the parent contract, so the header shows the
                // loaning club and its colours.
                if (staff.HasLoanContract)
                {
                    lblClub.Content = staff.LoanContract.Club.ShortName;
                    lblClub.Tag = staff.LoanContract.Club;

                    setTopColorClub(staff.LoanContract.Club);
                }
                else
                    if (staff.HasContract)
                    {
                        lblClub.Content = staff.Contract.Club.ShortName;
                        lblClub.Tag = staff.Contract.Club;

                        setTopColorClub(staff.Contract.Club);
                    }
                    else
                    {
                        lblClub.Content = getString(Dictionaries.MiscDictionary.lblClubnovoText); ;
                        lblClub.Tag = null;
                        
                        // Without any contract there is no club to open, so nation colours are
                        // used and lblClub.Tag is cleared.
                        setTopColorNation(staff.Nation);
                    }
                lblNation.Content = staff.Nation.Name;
                lblNation.Tag = staff.Nation;
                topNationImage.Source = null;
                SetNationSmallFlag(staff.Nation.ID);
                // Set after SetNationSmallFlag, so the image element is visible even when that
                // call collapsed it for an ID of zero or less.
                topNationImage.Visibility = Visibility.Visible;
                gridClicableInfo.Visibility = Visibility.Visible;
            }
            catch (Exception erro) { createErrorLog(erro); }
        }

        /// <summary>
        /// Same steps as setPlayerStaffTopColors for a Player Tag, but it uses the
        /// mainFrmPrimitiveInfoAndTall resource after the name.
        /// </summary>
        private void setPlayerTopColors(TabItem item)
        {
            try
            {
                Player player = (Player)item.Tag;
                sbyte number = player.Number;
                int n = number;

                if (n <= 0)
                    lblCurrentName.Content = player.DisplayedName + Properties.Resources.mainFrmPrimitiveInfoAndTall + player.Age + Properties.Resources.mainFrmPrimitiveInfoAge + getString(Dictionaries.Language.ID) + Properties.Resources.mainFrmPrimitiveInfoID;
                else
                    lblCurrentName.Content = n + Properties.Resources.mainFrmPrimitiveInfoNumber + player.DisplayedName + Properties.Resources.mainFrmPrimitiveInfoAndTall + player.Age + Properties.Resources.mainFrmPrimitiveInfoAge + getString(Dictionaries.Language.ID) + Properties.Resources.mainFrmPrimitiveInfoID;

                if (player.HasLoanContract)
                {
                    lblClub.Content = player.LoanContract.Club.ShortName;
                    lblClub.Tag = player.LoanContract.Club;

                    setTopColorClub(player.LoanContract.Club);
                }
                else if (player.HasContract)
                {
                    lblClub.Content = player.Contract.Club.ShortName;
                    lblClub.Tag = player.Contract.Club;

                    setTopColorClub(player.Contract.Club);
                }
                else
                {
                    lblClub.Content = getString(Dictionaries.MiscDictionary.lblClubnovoText); ;
                    lblClub.Tag = null;
                    setTopColorNation(player.Nation);
                }

                lblNation.Content = player.Nation.Name;
                lblNation.Tag = player.Nation;
                topNationImage.Source = null;
                SetNationSmallFlag(player.Nation.ID);
                topNationImage.Visibility = Visibility.Visible;
                gridClicableInfo.Visibility = Visibility.Visible;
            }
            catch (Exception erro) { createErrorLog(erro); }
        }

        /// <summary>
        /// For a Staff Tag, no shirt number is shown and loans are not checked. Without a contract,
        /// nation colours are used. The club label then falls back in order: national-team job,
        /// then club team job, then the no-club text.
        /// </summary>
        private void setStaffTopColors(TabItem item)
        {
            try
            {
                Staff staff = (Staff)item.Tag;
                lblCurrentName.Content = staff.DisplayedName + Properties.Resources.mainFrmPrimitiveInfoAndValue + staff.Age + Properties.Resources.mainFrmPrimitiveInfoAge + getString(Dictionaries.Language.ID) + Properties.Resources.mainFrmPrimitiveInfoID;

                if (staff.HasContract)
                {
                    lblClub.Content = staff.Contract.Club.ShortName;
                    lblClub.Tag = staff.Contract.Club;

                    setTopColorClub(staff.Contract.Club);
                }
                else
                {
                    setTopColorNation(staff.Nation);
                    if (staff.NationalTeam != null)
                    {
                        // The national team object is concatenated through its string form,
                        // followed by the resource separator and the job.
                        lblClub.Content = staff.NationalTeam + Properties.Resources.mainFrmPrimitiveInfoAge + staff.NationalTeamJob;
                        // A new Nation is built from the national team's ClubAddress, so clicking
                        // the label opens that nation.
                        lblClub.Tag = new Nation(staff.NationalTeam.ClubAddress);
                    }
                    else
                        if (staff.Team != null)
                        {
                            lblClub.Content = staff.Team.Club.ShortName + Properties.Resources.mainFrmPrimitiveInfoAge + staff.TeamJob;
                            // A Club is built from the team's ClubAddress, so the click opens the
                            // parent club rather than the team.
                            lblClub.Tag = new Club(staff.Team.ClubAddress);
                        }
                        else
                        {
                            lblClub.Content = getString(Dictionaries.MiscDictionary.lblClubsemclub);
                            lblClub.Tag = null;
                        }
                }

                lblNation.Content = staff.Nation.Name;
                lblNation.Tag = staff.Nation;
                topNationImage.Source = null;
                SetNationSmallFlag(staff.Nation.ID);
                topNationImage.Visibility = Visibility.Visible;
                gridClicableInfo.Visibility = Visibility.Visible;
            }
            catch (Exception erro) { createErrorLog(erro); }
        }

        /// <summary>
        /// Agents have no club, so the header always uses nation colours, and lblClub shows the
        /// fixed agent text with a null Tag, which makes its click do nothing.
        /// </summary>
        private void setAgentTopColors(TabItem item)
        {
            try
            {
                Agent agent = (Agent)item.Tag;
                lblCurrentName.Content = agent.DisplayedName + Properties.Resources.mainFrmPrimitiveInfoAndValue + agent.Age + Properties.Resources.mainFrmPrimitiveInfoAge + getString(Dictionaries.Language.ID) + Properties.Resources.mainFrmPrimitiveInfoID;

                setTopColorNation(agent.Nation);
                lblNation.Content = agent.Nation.Name;
                lblNation.Tag = agent.Nation;
                topNationImage.Source = null;
                SetNationSmallFlag(agent.Nation.ID);
                topNationImage.Visibility = Visibility.Visible;

                lblClub.Content = getString(Dictionaries.MiscDictionary.lblClubagente);
                lblClub.Tag = null;
                gridClicableInfo.Visibility = Visibility.Visible;
            }
            catch (Exception erro) { createErrorLog(erro); }
        }
        #endregion
    }
}
