/*
 * Shows and edits one club read from a pointer, plus the team chosen from its team list. load
 * builds the Club, fills the status and team combos, binds the club's text boxes with explicit
 * update triggers, and rebuilds the manager-status rows. The team combo drives currentT, and the
 * stadium and manager handlers act on it. save writes the fields back and then the status from the
 * combo, so it relies on an earlier load. Each step catches its own exceptions: load and the row
 * builder queue a message box and write an error log, and save swallows them.
 */
using FMRTE_Framework.Settings;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.UserControls;
using FMRTE_GUI.windows;

namespace FMRTE_GUI.Pages {
    
    
    /// <summary>
    /// club_information
    /// </summary>
    internal partial class club_information : FMRTE_GUI.Pages.basePage {

        /// <summary>
        /// The club built by load and used by every binding, by the row builder and by save. unload
        /// sets it to null, so it is only valid between load and unload.
        /// </summary>
        private Club currentC;
        /// <summary>
        /// The team selected in cmbSelectedTeam. fillTeamCombo resets it to null and
        /// showCurrentTeamInfo sets it. The click handlers and the stadium change do nothing while
        /// it is null.
        /// </summary>
        private Team currentT = null;

        public club_information()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Looks up an XmlDataProvider resource by key and points its Source at an absolute URI
        /// made of a fixed prefix and the configured language, so the provider re-reads data for
        /// that language. If the resource is missing, nothing changes.
        /// </summary>
        public void reloadLang()
        {
            XmlDataProvider provider = this.TryFindResource(EncryptedStrings.Get(-748032235)) as XmlDataProvider;
            if (provider != null)
            {
                provider.Source = new Uri(EncryptedStrings.Get(-748063394) + FMRTESettings.Config.Language, UriKind.Absolute);
            }
        }

        /// <summary>
        /// ptr identifies the club to construct. fillCombos runs first so that cmbProfStatus
        /// already has items when its SelectedValue is set further down. Any exception stops the
        /// rest of the setup, logs the error and queues a message box.
        /// </summary>
        public override void load(int ptr)
        {
            try
            {
                fillCombos();
                currentC = null;
                currentC = new Club(ptr);
                txtClubName.Text = currentC.Name;
                // Caps the editable name at its current length, so a 12-character name can be
                // shortened or retyped but never made longer than 12 characters.
                txtClubName.MaxLength = txtClubName.Text.Length;
                txtUID.Text = string.Concat(currentC.ID);

                Team[] teams = currentC.Teams;
                // With no teams, or a null first team, the reputation box shows the fallback text
                // and the team group is hidden. Otherwise the team combo is filled and its first
                // entry selected.
                if (teams == null || teams.Length <= 0 || teams[0] == null)
                {
                    txtReputation.Text = EncryptedStrings.Get(-748044014);
                    grpTeams.Visibility = Visibility.Collapsed;
                }
                else
                {
                    grpTeams.Visibility = Visibility.Visible;
                    fillTeamCombo();
                }

                if (currentC.Nation == null)
                {
                    txtNation.Content = string.Empty;
                }
                else
                {
                    txtNation.Content = currentC.Nation.Name;
                }

                // Matches against the Key of each KeyValuePair item, because fillCombos set
                // SelectedValuePath to select the key.
                cmbProfStatus.SelectedValue = currentC.Status;

                txtTrainingFacilities.DataContext = currentC;
                // With an Explicit trigger, typed text is not written to the club until
                // UpdateSource is called on this binding. Nothing in load writes anything back.
                // The same trigger is used for every binding below.
                txtTrainingFacilities.SetBinding(TextBox.TextProperty, new Binding(EncryptedStrings.Get(-748065818)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtYouthFacilities.DataContext = currentC;
                txtYouthFacilities.SetBinding(TextBox.TextProperty, new Binding(EncryptedStrings.Get(-748088291)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtYouthAcademy.DataContext = currentC;
                txtYouthAcademy.SetBinding(TextBox.TextProperty, new Binding(EncryptedStrings.Get(-748088308)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtYouthRecruitment.DataContext = currentC;
                txtYouthRecruitment.SetBinding(TextBox.TextProperty, new Binding(EncryptedStrings.Get(-748088263)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtMorale.DataContext = currentC;
                txtMorale.SetBinding(TextBox.TextProperty, new Binding(EncryptedStrings.Get(-748060659)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtAverageAttendence.DataContext = currentC;
                txtAverageAttendence.SetBinding(TextBox.TextProperty, new Binding(EncryptedStrings.Get(-748088234)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtMinAttendence.DataContext = currentC;
                txtMinAttendence.SetBinding(TextBox.TextProperty, new Binding(EncryptedStrings.Get(-748088242)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtMaxAttendence.DataContext = currentC;
                txtMaxAttendence.SetBinding(TextBox.TextProperty, new Binding(EncryptedStrings.Get(-748088218)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtYearFounded.DataContext = currentC;
                txtYearFounded.SetBinding(TextBox.TextProperty, new Binding(EncryptedStrings.Get(-748088162)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtChairmanStatus.DataContext = currentC;
                txtChairmanStatus.SetBinding(TextBox.TextProperty, new Binding(EncryptedStrings.Get(-748088184)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                // Clears both image sources on each old kit control before the children are
                // removed, so the old controls drop their images. The kit group then stays hidden
                // after load.
                for (int i = 0; i < gridKits.Children.Count; i++)
                {
                    userControlKitItem kit = gridKits.Children[i] as userControlKitItem;
                    if (kit != null)
                    {
                        kit.imgEffect.Source = null;
                        kit.imgKit.Source = null;
                    }
                }
                gridKits.Children.Clear();
                grpKits.Visibility = Visibility.Collapsed;

                // Rebuilds the manager rows for the newly loaded club.
                reloadManagerStatus();

                // Corporate facilities are bound only when finances exist, report valid, and
                // a game version is loaded. Any other case shows the same fallback text as a missing
                // team reputation.
                if (currentC.Finances != null && currentC.Finances.IsValid() && Global.version != null)
                {
                    txtCorporateFacilities.DataContext = currentC.Finances;
                    txtCorporateFacilities.SetBinding(TextBox.TextProperty, new Binding(EncryptedStrings.Get(-748088153)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                }
                else
                {
                    txtCorporateFacilities.DataContext = null;
                    txtCorporateFacilities.Text = EncryptedStrings.Get(-748044014);
                }
            }
            catch (Exception ex)
            {
                // BeginInvoke queues the message box on the dispatcher, so load returns and writes
                // the log first, without waiting for the box.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(param =>
                {
                    MessageBox.Show(EncryptedStrings.Get(-748066002), EncryptedStrings.Get(-748033575), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return null;
                }), null);
                mainFrm.createErrorLog(ex, EncryptedStrings.Get(-748088103));
            }
        }

        /// <summary>
        /// Builds one grid row for each team that has a manager and whose ManagerStatus is not -2.
        /// Each row holds a background rectangle spanning both columns, a manager button in column
        /// 0 and a status box in column 1 bound to the team. The group is shown only when at least
        /// one row was added.
        /// </summary>
        private void reloadManagerStatus()
        {
            try
            {
                // Only the children are removed here, so row definitions from earlier calls remain
                // in the grid.
                gridManagersStatus.Children.Clear();
                if (currentC.Teams != null)
                {
                    int row = 0;
                    object evenRowBrush = Application.Current.TryFindResource(EncryptedStrings.Get(-748088065));
                    object oddRowBrush = Application.Current.TryFindResource(EncryptedStrings.Get(-748088037));
                    object linkStyle = Application.Current.TryFindResource(EncryptedStrings.Get(-748088030));
                    SolidColorBrush linkBrush = Application.Current.TryFindResource(EncryptedStrings.Get(-748068742)) as SolidColorBrush;

                    foreach (Team team in currentC.Teams)
                    {
                        // Skipped teams do not advance row, so the stripes alternate over shown
                        // rows only. For example, managers A, none, B give rows 0 and 1.
                        if (team.Manager == null || team.ManagerStatus == -2)
                        {
                            continue;
                        }

                        gridManagersStatus.RowDefinitions.Add(new RowDefinition());

                        Button btnManager = new Button();
                        if (linkBrush != null)
                        {
                            btnManager.Foreground = linkBrush;
                        }
                        btnManager.Tag = team.Manager;
                        if (linkStyle != null)
                        {
                            btnManager.Style = (Style)linkStyle;
                        }
                        // The button's Click handler opens currentT's manager, not the one stored
                        // in Tag.
                        if (team.Manager != null)
                        {
                            btnManager.Click += new RoutedEventHandler(clkLbl_ManagerName_Click);
                        }

                        TextBox txtStatus = new TextBox();
                        // These styles are copied from designer-placed controls so generated rows
                        // match them. Because this assignment comes after the resource brush, the
                        // label's Foreground is the one the button ends up with.
                        btnManager.Foreground = lblTrainingFac.Foreground;
                        btnManager.FontFamily = lblTrainingFac.FontFamily;
                        btnManager.FontSize = lblTrainingFac.FontSize;
                        btnManager.Height = lblTrainingFac.Height;
                        txtStatus.Height = txtAverageAttendence.Height;
                        txtStatus.BorderBrush = txtAverageAttendence.BorderBrush;
                        txtStatus.Background = txtAverageAttendence.Background;
                        txtStatus.Foreground = txtAverageAttendence.Foreground;
                        txtStatus.FontFamily = txtAverageAttendence.FontFamily;
                        txtStatus.FontSize = txtAverageAttendence.FontSize;
                        txtStatus.HorizontalAlignment = HorizontalAlignment.Left;

                        Rectangle rowBackground = new Rectangle();
                        // The low bit picks the stripe: even rows use the first brush and odd rows
                        // the second. A missing brush leaves the rectangle unfilled.
                        if ((row & 1) == 0)
                        {
                            if (evenRowBrush != null)
                            {
                                rowBackground.Fill = (Brush)evenRowBrush;
                            }
                        }
                        else
                        {
                            if (oddRowBrush != null)
                            {
                                rowBackground.Fill = (Brush)oddRowBrush;
                            }
                        }

                        // The team type text is looked up with a key built around team.Type. If
                        // the lookup returns one specific value, a fallback key is used instead. A
                        // non-empty type is appended to the club short name with a separator.
                        string teamType = mainFrm.getString(string.Concat(EncryptedStrings.Get(-748057652), team.Type, EncryptedStrings.Get(-748054625)));
                        if (teamType == EncryptedStrings.Get(-748032249))
                        {
                            teamType = mainFrm.getString(EncryptedStrings.Get(-748057621));
                        }
                        if (teamType.Length > 0)
                        {
                            btnManager.Content = currentC.ShortName + EncryptedStrings.Get(-748031962) + teamType;
                        }
                        else
                        {
                            btnManager.Content = currentC.ShortName;
                        }
                        // The final label wraps the manager's text form, a separator, the
                        // club/type caption built above and a closing string.
                        btnManager.Content = string.Concat(new object[] { team.Manager, EncryptedStrings.Get(-748030098), btnManager.Content, EncryptedStrings.Get(-748029938) });

                        txtStatus.DataContext = team;
                        txtStatus.SetBinding(TextBox.TextProperty, new Binding(EncryptedStrings.Get(-748087974)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                        gridManagersStatus.Children.Add(rowBackground);
                        gridManagersStatus.Children.Add(btnManager);
                        gridManagersStatus.Children.Add(txtStatus);
                        // The button and rectangle stay in the default column 0. The rectangle's
                        // column span of 2 puts it behind both cells.
                        Grid.SetColumn(txtStatus, 1);
                        Grid.SetRow(rowBackground, row);
                        Grid.SetRow(btnManager, row);
                        Grid.SetRow(txtStatus, row);
                        Grid.SetColumnSpan(rowBackground, 2);
                        row++;
                    }

                    if (row > 0)
                    {
                        grpManagersStatus.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        grpManagersStatus.Visibility = Visibility.Collapsed;
                    }
                }
            }
            catch (Exception ex)
            {
                // Here the error log is written inside the queued callback, so it happens only
                // when the dispatcher runs that callback.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(param =>
                {
                    MessageBox.Show(EncryptedStrings.Get(-748066002), EncryptedStrings.Get(-748033575), MessageBoxButton.OK, MessageBoxImage.Hand);
                    mainFrm.createErrorLog(ex, EncryptedStrings.Get(-748065837));
                    return null;
                }), null);
            }
        }

        /// <summary>
        /// Opens a tab for the selected team's manager. It needs the main window to be a mainFrm
        /// and currentT to have a manager.
        /// </summary>
        private void clkLbl_ManagerName_Click(object sender, RoutedEventArgs e)
        {
            if (currentT != null)
            {
                if (Application.Current.MainWindow is mainFrm && currentT.Manager != null)
                {
                    ((mainFrm)Application.Current.MainWindow).genericAddTabItem(currentT.Manager, true);
                }
            }
        }

        /// <summary>
        /// Opens a tab for the selected team's stadium, under the same conditions as the manager
        /// link.
        /// </summary>
        private void clkLbl_StadiumName_Click(object sender, RoutedEventArgs e)
        {
            if (currentT != null)
            {
                if (Application.Current.MainWindow is mainFrm && currentT.Stadium != null)
                {
                    ((mainFrm)Application.Current.MainWindow).genericAddTabItem(currentT.Stadium, true);
                }
            }
        }

        /// <summary>
        /// Shows a stadium search dialog for the selected team. Only an accepted dialog with an int
        /// result is used: that value builds a Stadium, which is assigned to the team, and the team
        /// info is shown again. Errors are shown as the raw exception message.
        /// </summary>
        private void btnChangeStadium_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (currentT != null)
                {
                    wnd_searchNames search = new wnd_searchNames();
                    search.lblTitle.Content = mainFrm.getString(EncryptedStrings.Get(-748087946));
                    search.lblInfo.Content = mainFrm.getString(EncryptedStrings.Get(-748087923));
                    search.searchType = wnd_searchNames.SearchType.Stadiums;
                    if (search.ShowDialog() == true && search.returnObj is int)
                    {
                        int stadiumPtr = (int)search.returnObj;
                        currentT.Stadium = new Stadium(stadiumPtr);
                        showCurrentTeamInfo();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Fields are saved first and the status second. If SaveFields throws, the status is not
        /// written. The catch swallows every failure, including a null selection failing the
        /// ClubStatus cast, and the same message string is returned either way.
        /// </summary>
        public override string save()
        {
            try
            {
                FMRTE_Framework.Converters.Common.SaveFields(0, this);
                currentC.Status = (ClubStatus)cmbProfStatus.SelectedValue;
            }
            catch
            {
            }
            return mainFrm.getString(EncryptedStrings.Get(-748087871));
        }

        private void showCurrentTeamInfo()
        {
            try
            {
                // SelectedValuePath selects the Team key of the KeyValuePair item. An empty combo
                // gives null, and the team group is then hidden.
                currentT = (Team)cmbSelectedTeam.SelectedValue;
                if (currentT == null)
                {
                    grpTeams.Visibility = Visibility.Collapsed;
                }
                else
                {
                    grpTeams.Visibility = Visibility.Visible;
                    txtReputation.DataContext = currentT;
                    txtReputation.SetBinding(TextBox.TextProperty, new Binding(EncryptedStrings.Get(-748057003)) { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    // A team without a stadium shows an empty stadium link.
                    clickable_stadium.Content = currentT.Stadium != null ? currentT.Stadium.Name : string.Empty;
                }
            }
            catch (Exception ex)
            {
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(param =>
                {
                    MessageBox.Show(EncryptedStrings.Get(-748087615), EncryptedStrings.Get(-748033575), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return null;
                }), null);
                mainFrm.createErrorLog(ex);
            }
        }

        /// <summary>
        /// Clears the items and currentT, then adds each team with the same caption rule as the
        /// manager rows. The first entry is selected only when there is at least one team, so an
        /// empty list leaves currentT null.
        /// </summary>
        private void fillTeamCombo()
        {
            cmbSelectedTeam.Items.Clear();
            Team[] teams = currentC.Teams;
            currentT = null;
            if (teams != null && teams.Length > 0)
            {
                foreach (Team team in teams)
                {
                    string caption;
                    string teamType = mainFrm.getString(string.Concat(EncryptedStrings.Get(-748057652), team.Type, EncryptedStrings.Get(-748054625)));
                    if (teamType == EncryptedStrings.Get(-748032249))
                    {
                        teamType = mainFrm.getString(EncryptedStrings.Get(-748057621));
                    }
                    if (teamType.Length > 0)
                    {
                        caption = currentC.ShortName + EncryptedStrings.Get(-748031962) + teamType;
                    }
                    else
                    {
                        caption = currentC.ShortName;
                    }
                    cmbSelectedTeam.Items.Add(new KeyValuePair<Team, string>(team, caption));
                }
                // These paths make the combo show the caption and return the Team as
                // SelectedValue.
                cmbSelectedTeam.DisplayMemberPath = EncryptedStrings.Get(-748037820);
                cmbSelectedTeam.SelectedValuePath = EncryptedStrings.Get(-748065646);
                cmbSelectedTeam.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Refills the three club status choices as key/text pairs, with the text taken from the
        /// language strings. load calls this before setting SelectedValue.
        /// </summary>
        private void fillCombos()
        {
            cmbProfStatus.Items.Clear();
            cmbProfStatus.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Professional, mainFrm.getString(EncryptedStrings.Get(-748087779))));
            cmbProfStatus.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.SemiProfessional, mainFrm.getString(EncryptedStrings.Get(-748087774))));
            cmbProfStatus.Items.Add(new KeyValuePair<ClubStatus, string>(ClubStatus.Amateur, mainFrm.getString(EncryptedStrings.Get(-748087684))));
            cmbProfStatus.DisplayMemberPath = EncryptedStrings.Get(-748037820);
            cmbProfStatus.SelectedValuePath = EncryptedStrings.Get(-748065646);
        }

        /// <summary>
        /// Drops the club reference before the base page unloads. A later save without another load
        /// hits the catch in save.
        /// </summary>
        public override void unload()
        {
            currentC = null;
            base.unload();
        }

        /// <summary>
        /// Each change of selected team refreshes currentT and the team fields.
        /// </summary>
        private void cmbSelectedTeam_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            showCurrentTeamInfo();
        }
    }
}
