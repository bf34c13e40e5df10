using NORVATEC_Framework;
using NORVATEC_Framework.ActionsCenter;
using NORVATEC_Framework.DataManagment;
using NORVATEC_Framework.Freezer;
using NORVATEC_Framework.GameInterface;
using NORVATEC_Framework.GameObjects;
using NORVATEC_Framework.GameObjects.GameRules;
using NORVATEC_Framework.Generator;
using NORVATEC_Framework.Inspector;
using NORVATEC_Framework.Offsets;
using NORVATEC_Framework.Scouting;
using NORVATEC_Framework.Settings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Effects;
using System.Windows.Resources;
using System.Windows.Threading; 
using WelnoRia.Pages;
using WelnoRia.Controls;
using System.Windows.Media.Animation;
using System.Security.Policy;
using NORVATEC_Framework.ImportExport;
using NORVATEC_Framework.GameObjects.UnsubstitutableStats;
using System.IO.Compression;
using System.Xml.Schema;
using System.Windows.Xps.Packaging;
using System.Security.Permissions;
using NORVATEC_Framework.GameObjects.GameEnums;
using System.Windows.Media.TextFormatting;
using System.Linq.Expressions;
using NORVATEC_Framework.GameObjects.Staffs;

namespace WelnoRia
{
    public partial class mainFrm
    {
        private void LoadGameData()
        {
            try
            {
                // A wrong version setting is reset to NONE and saved before the load dialog
                // reopens, so the next start does not reuse it; the early return keeps the freezer
                // and workers below from starting against the wrong version.
                if (ObjectManager.DataLoaded == GameLoadedStatus.WrongGameVersion)
                {
                    NORVATECSettings.Config.FMVersion = FullGameVersions.NONE;
                    NORVATECSettings.Config.Save();
                    System.Windows.MessageBox.Show(getString("/MainWindow/Common/WrongVersionSelected/@Name"));
                    btnLoadGame_Click(this, null);
                    return;
                }
                searchLoader = null;

                //remove players and clubs that don't exist any more
                if (fmDataContext != null)
                {
                    // A club is pruned only when both names equal the empty string; a club with
                    // either name set stays, and null names do not match.
                    if (fmDataContext.Clubs != null)
                        fmDataContext.Clubs.RemoveAll(c => c.ShortName == "" && c.Name == "");
                    // A player is pruned only when first name, last name and nickname are all
                    // empty strings.
                    if (fmDataContext.Players != null) 
                        fmDataContext.Players.RemoveAll(p => p.FirstName == "" && p.LastName == "" && p.Nickname == "");
                }
                
                if (!ProcessManager.FMProcess.isWSM) lblGameVersion.Content = "Football Manager 2011 - v";
                else lblGameVersion.Content = "Worldwide Soccer Manager 2011 - v";
                lblGameVersion.Content += fmDataContext.gameManager.Version.Description;
                statusLabel.Content = getString("/MainWindow/Common/GameLoaded/@Name");
	            statusLabel.Visibility = Visibility.Visible;
	            CurrentSaveGameID = Global.CurrentSaveGame;
	            updateTopDate();
                
                //load the freezer
                freezer = null;
                freezer = new Freezer();
                freezer.loadData();
                // Freezer.saveID and Freezer.isRunning are static and must be set before the
                // worker starts, because the loop reads isRunning to decide whether to go round
                // again.
                Freezer.saveID = Global.CurrentSaveGame;
                Freezer.isRunning = true;
                this.worker_Freezer = new BackgroundWorker();
                this.worker_Freezer.WorkerSupportsCancellation = true;
                this.worker_Freezer.DoWork += new DoWorkEventHandler(worker_Freezer_DoWork);
                this.worker_Freezer.RunWorkerAsync();

                // The data update worker is created only on the first load; later loads keep the
                // one already running.
                if (worker_dataUpdate == null)
                {
                    worker_dataUpdate = new BackgroundWorker();
                    worker_dataUpdate.WorkerSupportsCancellation = true;
                    worker_dataUpdate.DoWork += new DoWorkEventHandler(worker_dataUpdate_DoWork);
                    worker_dataUpdate.RunWorkerAsync();
                }
                createPlayersContextMenu();
                createStaffContextMenu();
                createFavoritesMenu();
                bufferingThread = new Thread(bufferingThread_DoWork);
                // A background thread does not keep the process alive when the window closes.
                bufferingThread.IsBackground = true;
                bufferingThread.Start();

                createShortlistsMenu();
            }
            catch (Exception e)
            {
                // BeginInvoke queues the message box on the UI dispatcher and returns at once, so
                // the error log is written and the version setting reset without waiting for the
                // user.
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
                     {
                         System.Windows.MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in NORVATEC folder to support@editor-help.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Error);
                         return null;
                     }), null);
                createErrorLog(e, "LoadGameData()");
                // Clearing the saved version means the next start asks for the game version again
                // instead of repeating the failed load.
                NORVATECSettings.Config.FMVersion = FullGameVersions.NONE;
                NORVATECSettings.Config.Save();
            }
        }

        /// <summary>
        /// Stops background work on shutdown or reload. Abort ends the buffering thread outright.
        /// CancelAsync only sets CancellationPending, so each worker stops only if its DoWork
        /// checks that flag. Any exception is swallowed so the remaining workers still get a
        /// request.
        /// </summary>
        private void stopAllWorkersAndThreads()
        {
            try
            {
                if (bufferingThread != null) bufferingThread.Abort();
                if (worker_dataUpdate != null) worker_dataUpdate.CancelAsync();
                if (worker_Freezer != null) worker_Freezer.CancelAsync();
                

                if (this.workerSearchCity != null) this.workerSearchCity.CancelAsync();
                if (this.workerSearchClubs != null) this.workerSearchClubs.CancelAsync();
                if (this.workerSearchNation != null) this.workerSearchNation.CancelAsync();
                if (this.workerSearchCompetitions != null) this.workerSearchCompetitions.CancelAsync();
                if (this.workerSearchPlayers != null) this.workerSearchPlayers.CancelAsync();
                if (this.workerSearchStaff != null) this.workerSearchStaff.CancelAsync();
                if (this.workerSearchInjuries != null) this.workerSearchInjuries.CancelAsync();
                if (this.workerSearchWeather != null) this.workerSearchWeather.CancelAsync();
                if (this.workerSearchOfficial != null) this.workerSearchOfficial.CancelAsync();
                if(this.workerSearchStadiums != null) this.workerSearchStadiums.CancelAsync();
                if(this.workerSearchAgents != null) this.workerSearchAgents.CancelAsync();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread. The do-while refreshes at least once, even if
        /// isRunning is already false, and the loop ends only when Freezer.isRunning becomes false;
        /// it never reads CancellationPending.
        /// </summary>
        private void worker_Freezer_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                do
                {
                    freezer.RefreshPlayers();
                    // The interval is in seconds and Sleep takes milliseconds, so a value of 5
                    // gives a pause of 5000 ms between refreshes.
                    Thread.Sleep(Freezer.REFRESH_INTERVAL_SECS * 1000);
                } while (Freezer.isRunning);
            }
            catch (Exception er) 
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
                     {
                         System.Windows.MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in NORVATEC folder to support@editor-help.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Error);
                         return null;
                     }), null);
                createErrorLog(er); 
            }
        }

        /// <summary>
        /// Rebuilds the favourites menu from scratch. Clearing first stops repeated calls from
        /// adding the same gamers twice. Each entry's Tag holds the MemoryAddress that its click
        /// handler opens.
        /// </summary>
        public void createFavoritesMenu()
        {
            try
            {
                this.menuFavorites.Items.Clear();

                foreach (Gamer g in ObjectManager.Gamers)
                {
                    MenuItem itemMenu = new MenuItem();
                    itemMenu.Header = g.DisplayedName;

                    MenuItem submenu = new MenuItem();
                    submenu.Header = "Profile";
                    submenu.Tag = g.MemoryAddress;
                    submenu.Click += new RoutedEventHandler(this.FavoriteMenuShowGamerProfile);
                    itemMenu.Items.Add(submenu);

                    itemMenu.Items.Add(new Separator());

                    submenu = new MenuItem();
                    submenu.Header = g.Nation.Name;
                    submenu.Tag = g.Nation.MemoryAddress;
                    submenu.Click += new RoutedEventHandler(this.FavoriteMenuShowNation);
                    itemMenu.Items.Add(submenu);

                    // The club entry and its separator appear only for a gamer with a contract.
                    if (g.HasContract)
                    {
                        itemMenu.Items.Add(new Separator());

                        submenu = new MenuItem();
                        submenu.Header = g.Contract.Club.ShortName;
                        submenu.Click += new RoutedEventHandler(this.FavoriteMenuShowClub);
                        submenu.Tag = g.Contract.Club.MemoryAddress;
                        itemMenu.Items.Add(submenu);
                    }
                    // The national team entry appears only when the gamer is manager of a national
                    // team. Its Tag is the national team club's address, but it uses the nation
                    // click handler. The header is the team object itself, so the menu shows its
                    // string form.
                    if ((g.NationalTeam != null) && (g.NationJob == JobType.Manager))
                    {
                        submenu = new MenuItem();
                        submenu.Header = g.NationalTeam;
                        submenu.Click += new RoutedEventHandler(this.FavoriteMenuShowNation);
                        submenu.Tag = g.NationalTeam.Club.MemoryAddress;
                        itemMenu.Items.Add(submenu);
                    }
                    this.menuFavorites.Items.Add(itemMenu);
                }


                // Registered preset commands are grouped by category. The presets submenu is added
                // only when at least one category exists.
                Dictionary<String, List<String>> pm = ActionManager.listRegisteredCommandsWithCategory();

                if (pm.Count > 0)
                {
                    MenuItem presetsubmenu = new MenuItem();
                    presetsubmenu.Header = getString("/MainWindow/PresetManager/ContextMenu/Presets/@Name");

                    foreach (String key in pm.Keys)
                    {
                        List<String> pnames = null;
                        if (pm.TryGetValue(key, out pnames))
                        {
                            MenuItem submenu = new MenuItem();
                            submenu.Header = key;
                            foreach (String pname in pnames)
                            {
                                MenuItem ssubmenu = new MenuItem();
                                // The header carries the localised "Run" prefix, while Tag keeps
                                // the bare preset name for the click handler.
                                ssubmenu.Header = getString("/MainWindow/PresetManager/ContextMenu/Run/@Name") + pname;
                                ssubmenu.Tag = pname;
                                ssubmenu.Click += new RoutedEventHandler(MenuPlayerRunCommand);
                                submenu.Items.Add(ssubmenu);
                            }
                            presetsubmenu.Items.Add(submenu);
                        }
                    }
                    // The separator goes in only when gamer entries come before the presets
                    // submenu.
                    if (ObjectManager.Gamers != null && ObjectManager.Gamers.Count > 0)
                        this.menuFavorites.Items.Add(new Separator());
                    this.menuFavorites.Items.Add(presetsubmenu);
                }
            }
            catch (Exception er) { createErrorLog(er, "createFavoritesMenu()"); }
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (paginaActual != null && paginaActual != null)
            {
                // The status bar shows whatever text the current page's save returns.
                statusLabel.Content = paginaActual.save();
                statusLabel.Visibility = Visibility.Visible;
            }
        }


        private void bufferingThread_DoWork()
        {
            
            if (ObjectManager.Players != null)
            {
                foreach (Player p in ObjectManager.Players)
                {
                    if (Scout.GeneralPositions != null)
                    {
                        // When Scout.GeneralPositions exists, each player's rating is read while
                        // holding that list's lock; otherwise it is read without a lock.
                        lock (Scout.GeneralPositions)
                        {
                            if (p.PlayerRating.ActualBestPos == p.PlayerRating.ActualBestPos) { };
                        }
                    }
                    else
                        if (p.PlayerRating.ActualBestPos == p.PlayerRating.ActualBestPos) { };
                }
            }
        }

        private void searchClubByID(int searchID)
        {
        }

        private void searchPlayersByID(int searchID)
        {
        }

        /// <summary>
        /// The workers are built through initWorkers only when none exist yet, so the IsBusy checks
        /// read the workers of the previous search. The int argument sends every DoWork handler
        /// down its id branch, where the id is compared with MemoryAddress.
        /// </summary>
        private void searchByID(int searchID)
        {
            try
            {
                if (workerSearchAgents == null)
                    initWorkers();
                if (!workerSearchClubs.IsBusy && !workerSearchPlayers.IsBusy && !workerSearchStaff.IsBusy && !workerSearchCity.IsBusy && !workerSearchNation.IsBusy && !workerSearchCompetitions.IsBusy && !workerSearchInjuries.IsBusy && !workerSearchWeather.IsBusy && !workerSearchOfficial.IsBusy && !workerSearchStadiums.IsBusy && !workerSearchAgents.IsBusy)
                {
                    workerSearchClubs.RunWorkerAsync(searchID);
                    workerSearchPlayers.RunWorkerAsync(searchID);
                    workerSearchStaff.RunWorkerAsync(searchID);
                    workerSearchCity.RunWorkerAsync(searchID);
                    workerSearchNation.RunWorkerAsync(searchID);
                    workerSearchCompetitions.RunWorkerAsync(searchID);
                    workerSearchWeather.RunWorkerAsync(searchID);
                    workerSearchInjuries.RunWorkerAsync(searchID);
                    workerSearchOfficial.RunWorkerAsync(searchID);
                    workerSearchStadiums.RunWorkerAsync(searchID);
                    workerSearchAgents.RunWorkerAsync(searchID);

                }
                else
                {
                    this.workerSearchClubs.CancelAsync();
                    this.workerSearchPlayers.CancelAsync();
                    this.workerSearchStaff.CancelAsync();
                    this.workerSearchCity.CancelAsync();
                    this.workerSearchNation.CancelAsync();
                    this.workerSearchCompetitions.CancelAsync();
                    this.workerSearchWeather.CancelAsync();
                    this.workerSearchInjuries.CancelAsync();
                    this.workerSearchOfficial.CancelAsync();
                    this.workerSearchStadiums.CancelAsync();
                    this.workerSearchAgents.CancelAsync();
                    // CancelAsync only sets CancellationPending. The search is queued again on the
                    // dispatcher until every worker's DoWork has returned and none reports busy.
                    Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => searchByID(searchID)));
                }
            }
            catch (Exception er) 
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
                {
                    System.Windows.MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in NORVATEC folder to support@editor-help.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }), null);
                createErrorLog(er); 
            }
        }

        #region Workers_Init

        /// <summary>
        /// Replaces every search worker with a new instance. Apart from clubs and players, all of
        /// them share the staff completion handler. Cancellation is enabled so CancelAsync can be
        /// called on them.
        /// </summary>
        private void initWorkers()
        {
            try
            {
                workerSearchClubs = new BackgroundWorker();
                workerSearchClubs.WorkerSupportsCancellation = true;
                workerSearchClubs.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchClubs_RunWorkerCompleted);
                workerSearchClubs.DoWork += new DoWorkEventHandler(workerSearchClubs_DoWork);

                workerSearchPlayers = new BackgroundWorker();
                workerSearchPlayers.WorkerSupportsCancellation = true;
                workerSearchPlayers.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchPlayers_RunWorkerCompleted);
                workerSearchPlayers.DoWork += new DoWorkEventHandler(workerSearchPlayers_DoWork);

                workerSearchStaff = new BackgroundWorker();
                workerSearchStaff.WorkerSupportsCancellation = true;
                workerSearchStaff.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                workerSearchStaff.DoWork += new DoWorkEventHandler(workerSearchStaff_DoWork);

                workerSearchCity = new BackgroundWorker();
                workerSearchCity.WorkerSupportsCancellation = true;
                workerSearchCity.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                workerSearchCity.DoWork += new DoWorkEventHandler(workerSearchCities_DoWork);

                workerSearchNation = new BackgroundWorker();
                workerSearchNation.WorkerSupportsCancellation = true;
                workerSearchNation.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                workerSearchNation.DoWork += new DoWorkEventHandler(workerSearchNations_DoWork);

                workerSearchCompetitions = new BackgroundWorker();
                workerSearchCompetitions.WorkerSupportsCancellation = true;
                workerSearchCompetitions.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                workerSearchCompetitions.DoWork += new DoWorkEventHandler(workerSearchCompetitions_DoWork);

                workerSearchWeather = new BackgroundWorker();
                workerSearchWeather.WorkerSupportsCancellation = true;
                workerSearchWeather.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                workerSearchWeather.DoWork += new DoWorkEventHandler(workerSearchWeather_DoWork);

                workerSearchInjuries = new BackgroundWorker();
                workerSearchInjuries.WorkerSupportsCancellation = true;
                workerSearchInjuries.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                workerSearchInjuries.DoWork += new DoWorkEventHandler(workerSearchInjuries_DoWork);

                workerSearchOfficial = new BackgroundWorker();
                workerSearchOfficial.WorkerSupportsCancellation = true;
                workerSearchOfficial.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                workerSearchOfficial.DoWork += new DoWorkEventHandler(workerSearchOfficial_DoWork);

                workerSearchStadiums = new BackgroundWorker();
                workerSearchStadiums.WorkerSupportsCancellation = true;
                workerSearchStadiums.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                workerSearchStadiums.DoWork += new DoWorkEventHandler(workerSearchStadiums_DoWork);

                workerSearchAgents = new BackgroundWorker();
                workerSearchAgents.WorkerSupportsCancellation = true;
                workerSearchAgents.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                workerSearchAgents.DoWork += new DoWorkEventHandler(workerSearchAgent_DoWork);
            }
            catch (Exception er) 
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
                {
                    System.Windows.MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in NORVATEC folder to support@editor-help.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }), null);
                createErrorLog(er); 
            }
        }
        #endregion
        /// <summary>
        /// The search box text is passed as a string, so each DoWork handler takes its name branch.
        /// In the busy branch the workers are only asked to cancel and no new search starts.
        /// </summary>
        private void searchByName()
        {
            try
            {
                initWorkers();
                if (!workerSearchClubs.IsBusy && !workerSearchPlayers.IsBusy && !workerSearchStaff.IsBusy && !workerSearchCity.IsBusy && !workerSearchCompetitions.IsBusy && !workerSearchInjuries.IsBusy && !workerSearchWeather.IsBusy && !workerSearchOfficial.IsBusy && !workerSearchStadiums.IsBusy && !workerSearchAgents.IsBusy)
                {
                    workerSearchPlayers.RunWorkerAsync(txtSearch.Text);
                    workerSearchClubs.RunWorkerAsync(txtSearch.Text);
                    workerSearchStaff.RunWorkerAsync(txtSearch.Text);
                    workerSearchCity.RunWorkerAsync(txtSearch.Text);
                    workerSearchNation.RunWorkerAsync(txtSearch.Text);
                    workerSearchCompetitions.RunWorkerAsync(txtSearch.Text);
                    workerSearchInjuries.RunWorkerAsync(txtSearch.Text);
                    workerSearchWeather.RunWorkerAsync(txtSearch.Text);
                    workerSearchOfficial.RunWorkerAsync(txtSearch.Text);
                    workerSearchStadiums.RunWorkerAsync(txtSearch.Text);
                    workerSearchAgents.RunWorkerAsync(txtSearch.Text);
                }
                else
                {
                    this.workerSearchClubs.CancelAsync();
                    this.workerSearchPlayers.CancelAsync();
                    this.workerSearchStaff.CancelAsync();
                    this.workerSearchCity.CancelAsync();
                    this.workerSearchNation.CancelAsync();
                    this.workerSearchCompetitions.CancelAsync();
                    this.workerSearchWeather.CancelAsync();
                    this.workerSearchInjuries.CancelAsync();
                    this.workerSearchOfficial.CancelAsync();
                    this.workerSearchStadiums.CancelAsync();
                    this.workerSearchAgents.CancelAsync();
                }
            }
            catch (Exception er) { MessageBox.Show("Search ERROR - " + er.Message); }
        }

        #region Coaches - End

        static void workerSearchStaff_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        #endregion

        #region Players - End
        static void workerSearchPlayers_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        #endregion

        #region Clubs - End
        static void workerSearchClubs_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
        #endregion

        #region Players - Start
        /// <summary>
        /// Runs on a worker thread. Results go back through searchLoader's dispatcher with a
        /// synchronous Invoke, so searchLoader must be set before a search starts. When
        /// SearchForPlayers is off, nothing is sent to the list.
        /// </summary>
        void workerSearchPlayers_DoWork(object sender, DoWorkEventArgs e)
        {
                if (NORVATECSettings.Config.SearchForPlayers)
                {
                    if (e.Argument is Int32)
                    {
                        int id = (int)e.Argument;
                        // The id searched for is the record's MemoryAddress, so at most the
                        // records at that one address are found.
                        List<Player> lstfound = fmDataContext.Players.FindAll(p => p.MemoryAddress == id);
                        searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Player>(fillSearchList), lstfound);
                    }
                    else if (e.Argument is String)
                    {
                        String txt = (String)e.Argument;
                        // Matching is left to MatchesName; FindAll returns an empty list, not
                        // null, when nothing matches, and that empty list is still sent to the
                        // result list.
                        List<Player> lstfound = fmDataContext.Players.FindAll(p => p.MatchesName(txt));
                        searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Player>(fillSearchList), lstfound);
                    }
                }
        }
        #endregion
        #region Clubs - Start
        /// <summary>
        /// Same pattern as the player search, gated by SearchForTeams.
        /// </summary>
        void workerSearchClubs_DoWork(object sender, DoWorkEventArgs e)
        {
                if (NORVATECSettings.Config.SearchForTeams)
                {
                    if (e.Argument is Int32)
                    {
                        int id = (int)e.Argument;
                        List<Club> lstTmp = fmDataContext.Clubs.FindAll(c => c.MemoryAddress == id);
                        searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Club>(fillSearchList), lstTmp);
                    }
                    else if (e.Argument is String)
                    {
                        String txt = (String)e.Argument;
                        List<Club> lstTmp = fmDataContext.Clubs.FindAll(c => c.MatchesName(txt));
                        searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Club>(fillSearchList), lstTmp);
                    }
                }
}
        #endregion

        #region Competitions - Start
        /// <summary>
        /// Same pattern, gated by SearchForCompetitions; competitions are held as League objects.
        /// </summary>
        void workerSearchCompetitions_DoWork(object sender, DoWorkEventArgs e)
        {
                if (NORVATECSettings.Config.SearchForCompetitions)
                {
                    if (e.Argument is Int32)
                    {
                        int id = (int)e.Argument;
                        List<League> lstTmp = fmDataContext.Competitions.FindAll(c => c.MemoryAddress == id);
                        searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<League>(fillSearchList), lstTmp);
                    }
                    else if (e.Argument is String)
                    {
                        String txt = (String)e.Argument;
                        List<League> lstTmp = fmDataContext.Competitions.FindAll(c => c.MatchesName(txt));
                        searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<League>(fillSearchList), lstTmp);
                    }
                }
        }
        #endregion
        #region Injuries - Start
        /// <summary>
        /// Same pattern, gated by SearchForInjuries.
        /// </summary>
        void workerSearchInjuries_DoWork(object sender, DoWorkEventArgs e)
        {
                if (NORVATECSettings.Config.SearchForInjuries)
                {
                    if (e.Argument is Int32)
                    {
                        int id = (int)e.Argument;
                        List<Injury> lstTmp = fmDataContext.Injuries.FindAll(c => c.MemoryAddress == id);
                        searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Injury>(fillSearchList), lstTmp);
                    }
                    else if (e.Argument is String)
                    {
                        String txt = (String)e.Argument;
                        List<Injury> lstTmp = fmDataContext.Injuries.FindAll(c => c.MatchesName(txt));
                        searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Injury>(fillSearchList), lstTmp);
                    }
                }
        }
        #endregion

        #region Stadiums - Start
        /// <summary>
        /// Same pattern, gated by SearchForStadiums.
        /// </summary>
        void workerSearchStadiums_DoWork(object sender, DoWorkEventArgs e)
        {
            if (NORVATECSettings.Config.SearchForStadiums)
            {
                if (e.Argument is Int32)
                {
                    int id = (int)e.Argument;
                    List<Stadium> lstTmp = fmDataContext.Stadiums.FindAll(c => c.MemoryAddress == id);
                    searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Stadium>(fillSearchList), lstTmp);
                }
                else if (e.Argument is String)
                {
                    String txt = (String)e.Argument;
                    List<Stadium> lstTmp = fmDataContext.Stadiums.FindAll(c => c.MatchesName(txt));
                    searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Stadium>(fillSearchList), lstTmp);
                }
            }
        }
        #endregion
    }
}
