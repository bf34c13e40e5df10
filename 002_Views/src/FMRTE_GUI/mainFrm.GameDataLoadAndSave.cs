/*
 * Loads game data into the main window once a save is attached, runs the background loops that
 * keep it current, and provides the save and search-by-ID entry points. LoadGameData first checks
 * the static memory manager mode and returns early for Kernel and StopAll. Otherwise it prunes the
 * cached lists, updates labels, builds a new Freezer and starts the freezer worker, the
 * data-update worker and the buffering thread. It then builds the context menus and, when
 * addresses come from a scan, starts a thread that preloads player ratings.
 * stopAllWorkersAndThreads is the counterpart that interrupts, aborts or cancels those threads and
 * workers, and unloadData switches the mode to StopAll so the next load exits early. Shared state
 * passes between them through fmDataContext, gameLoaded, the static Freezer fields and the worker
 * fields.
 */
using System.Text;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Settings;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using System.Threading;
using System.Windows.Threading;
using FMRTE_GUI.Pages;
using FMRTE_Framework;
using FMRTE_Framework.ActionsCenter;
using FMRTE_Framework.Exceptions;
using FMRTE_Framework.Freezer;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Scouting;
using Microsoft.Win32;
using Newtonsoft.Json;
using FMRTE_GUI.Pages.NotificationManager;
using System.ServiceModel;

namespace FMRTE_GUI
{
    internal partial class mainFrm : Window
    {
        #region Load game data
        /// <summary>
        /// Any exception in the steps below is caught once at the end: the user sees a generic
        /// error message, the error is logged and the settings are saved. Steps that already ran,
        /// such as started workers, are not undone.
        /// </summary>
        private void LoadGameData()
        {
            try
            {
                // Kernel mode refuses the load outright: it shows a message and returns before any
                // list is touched or any worker is started.
                if (FMDataContext.MemoryManager == HackerType.Kernel)
                {
                    MessageBox.Show(getString("mainFrm.loading.game.data.failed") + "\n\nPlease check if the Memory method set in preferences works for you, change the backup path or try other methods"); 
                    return;
                }

                // StopAll is the mode that unloadData sets. Here it leads to a debug-mode prompt
                // and a diagnostics log instead of a load.
                if (FMDataContext.MemoryManager == HackerType.StopAll)
                {
                    if (!FMRTESettings.Config.DebugMode)
                    {
                        // When debug mode is off, answering Yes switches it on in the in-memory
                        // config. When it is already on, the else branch only shows the
                        // information with an OK button.
                        if (MessageBox.Show(getString("debug.mode.activation.offers.more.info") + Environment.NewLine + Environment.NewLine + "Enable debug mode now?" + Environment.NewLine + Environment.NewLine + "Do you want to enable FMRTE debug mode?",
                                "FMRTE Debug", MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes)
                            FMRTESettings.Config.DebugMode = true;
                    }
                    else
                        MessageBox.Show(getString("debug.mode.activation.offers.more.info") + Environment.NewLine + Environment.NewLine + "Enable debug mode now?",
                            "FMRTE Debug", MessageBoxButton.OK, MessageBoxImage.Error);
                    // The diagnostics log is written in both branches, whether or not the user
                    // changed debug mode.
                    createDiagnosticsLog(new StringBuilder("debug.mode.activation.offers.more.info"));
                    return;
                }

                // Reset before the new load.
                searchLoader = null;
                // Pruning runs on the existing context, so a load with no context skips it.
                if (fmDataContext != null)
                {
                    if (fmDataContext.Clubs != null)
                        fmDataContext.Clubs.RemoveAll(delegate(Club club) { return club.Division < Division.FIRST || club.Division > Division.SECOND; });
                    if (fmDataContext.Players != null)
                        fmDataContext.Players.RemoveAll(p => p.FirstName == String.Empty && p.LastName == String.Empty && p.Nickname == String.Empty);
                }
                // The label becomes the prefix joined to the version description, for example "FM"
                // followed by Global.version.Description, or "WSM" when the process reports isWSM.
                var txtLab = ProcessManager.FMProcess.isWSM ? "WSM" : "FM";
                lblGameVersion.Content = txtLab + Global.version.Description;
                statusLabel.Content = getString("mainFrm.loading.postponed.data");
                statusLabel.Visibility = Visibility.Visible;
                // The save ID captured here is the one SaveChanges later passes to
                // CheckIfHasValidSaveGame.
                CurrentSaveGameID = Global.CurrentSaveGame;
                updateTopDate();
                freezer = null;
                // A fresh Freezer replaces the previous one. loadData runs before the static
                // saveID and lastUpdateDT are set.
                freezer = new Freezer();
                freezer.loadData();
                Freezer.saveID = Global.CurrentSaveGame;
                Freezer.lastUpdateDT = Global.IngameDate;

                // isRunning must be true before the worker starts. Its do-while loop tests
                // isRunning and gameLoaded only after the first pass, so if either were false the
                // worker would refresh once and then exit.
                Freezer.isRunning = true;
                worker_Freezer = new System.ComponentModel.BackgroundWorker();
                worker_Freezer.WorkerSupportsCancellation = true;
                worker_Freezer.DoWork += new DoWorkEventHandler(worker_Freezer_DoWork);
                worker_Freezer.RunWorkerAsync();

                // CancelAsync only requests cancellation. The old worker's DoWork may still be
                // running when the new worker starts.
                if (worker_dataUpdate != null)
                {
                    worker_dataUpdate.CancelAsync();
                    worker_dataUpdate = null;
                }
                worker_dataUpdate = new BackgroundWorker();
                worker_dataUpdate.WorkerSupportsCancellation = true;
                worker_dataUpdate.DoWork += new DoWorkEventHandler(worker_dataUpdate_DoWork);
                worker_dataUpdate.RunWorkerAsync();
                createPlayersContextMenu();
                createStaffContextMenu();
                createFavoritesMenu();

                // A background thread, so it does not keep the process alive on exit.
                bufferingThread = new Thread(new ThreadStart(bufferingThread_DoWork));
                bufferingThread.IsBackground = true;
                bufferingThread.Start();

                createShortlistsMenu();

                // Only the Standard memory mode shows the person-detection dialog. ShowDialog
                // returns a nullable bool, and only a true result renames cached persons and
                // refreshes the save statistics.
                if (FMDataContext.MemoryManager == HackerType.Standard)
                {
                    var wndDetectPersons = new FMRTE_GUI.windows.wndDetectPersons();
                    if (wndDetectPersons.ShowDialog().Value)
                    {
                        fmDataContext.renameCachedPersons(true);
                        Dispatcher.Invoke(new BasicDelegate(updateSaveGameStats));
                    }
                }

                // The subscribed-events worker starts only when the permission check passes.
                // stopAllWorkersAndThreads stops it again.
                if (licenseManager.CheckIfHasPermission(false, true))
                {
                    SubscrivedEventsManager.getInstance().StartWorker();
                }

                // The rating preload thread runs only when the memory addresses come from a scan.
                // Any previous thread is interrupted first.
                if (Global.version.MemoryAddresses.LoadsFromScan())
                {
                    if (th_loadRemainingGameData != null)
                    {                        
                        // Interrupt only takes effect when the old thread next blocks, waits or
                        // sleeps. The field is cleared right away, so the new thread can start
                        // while the old one is still running.
                        th_loadRemainingGameData.Interrupt();
                        th_loadRemainingGameData = null;
                    }                     
                    th_loadRemainingGameData = new Thread(new ParameterizedThreadStart(th_loadRemainingGameData_DoWork));
                    th_loadRemainingGameData.Name = "Thread ";
                    // Highest priority, so rating loading competes strongly with the other
                    // workers.
                    th_loadRemainingGameData.Priority = ThreadPriority.Highest;
                    th_loadRemainingGameData.IsBackground = true;              
                    th_loadRemainingGameData.Start();
                }

            }
            catch (Exception ex)
            {
                // BeginInvoke queues the message box on the application dispatcher, so logging and
                // the settings save below go ahead without waiting for the user.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback((param) =>
                {
                    MessageBox.Show(getString("general_error_message_xml"), getString("general.error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }), null);
                createErrorLog(ex, "Could not load player data");
                FMRTESettings.Config.Save();
            }
        }

        /// <summary>
        /// Thread used to load player ratings from another thread without freezing the UI.
        /// </summary>
        /// <param name="param"></param>
        private void th_loadRemainingGameData_DoWork(object param)
        {
            // Starts a timing trace that is handed to PreloadPlayerRatings and disposed in
            // finally.
            TraceTime trace = TraceTime.Mark();
            try
            {
                var context = fmDataContext;
                // The loading flag is set before the stats refresh, so the UI shows that remaining
                // data is still being loaded.
                context.IsLoadingRemainingData = true;
                // Invoke blocks this thread until updateSaveGameStats has run on the UI thread.
                Dispatcher.Invoke(new BasicDelegate(updateSaveGameStats));
                fmDataContext.PreloadPlayerRatings(trace);
            }
            catch (Exception ex)
            {
                createErrorLog(ex, "Error on 'th_loadRemainingGameData_DoWork'");
            }
            finally
            {
                // Runs after success, failure or interrupt alike, so ratings are always updated
                // while a context exists. The final stats refresh below clears the loading display
                // even when preloading threw.
                if (fmDataContext != null)
                {
                    fmDataContext.UpdatePlayerRatings();
                }

                //Just to make sure it won't hang in LOADING DATA... message if threads have any exception.
                Dispatcher.Invoke(new BasicDelegate(updateSaveGameStats));
                trace.Dispose();
            }
        }

        /// <summary>
        /// Stop any thread created
        /// </summary>
        private void stopAllWorkersAndThreads()
        {
            // None of these calls waits for the thread or worker to finish. Interrupts and aborts
            // take effect later on their own threads, and CancelAsync only sets
            // CancellationPending for DoWork code that reads it.
            try
            {
                if (th_loadRemainingGameData != null)
                {                    
                    // Interrupt raises ThreadInterruptedException only when the preload thread
                    // blocks, waits or sleeps. The field is not cleared here.
                    th_loadRemainingGameData.Interrupt();
                }

                // Abort raises ThreadAbortException in bufferingThread_DoWork. Its per-player
                // catch swallows it, but the runtime rethrows it at the end of that catch, so the
                // loop still ends.
                if (bufferingThread != null)                
                    bufferingThread.Abort();

                if (worker_dataUpdate != null)
                    worker_dataUpdate.CancelAsync();

                if (worker_Freezer != null)
                    worker_Freezer.CancelAsync();

                if (workerSearchCity != null)
                    workerSearchCity.CancelAsync();
                if (workerSearchClubs != null)
                    workerSearchClubs.CancelAsync();
                if (workerSearchNation != null)
                    workerSearchNation.CancelAsync();
                if (workerSearchCompetitions != null)
                    workerSearchCompetitions.CancelAsync();
                if (workerSearchPlayers != null)
                    workerSearchPlayers.CancelAsync();
                if (workerSearchStaff != null)
                    workerSearchStaff.CancelAsync();
                if (workerSearchInjuries != null)
                    workerSearchInjuries.CancelAsync();
                if (workerSearchWeather != null)
                    workerSearchWeather.CancelAsync();
                if (workerSearchOfficial != null)
                    workerSearchOfficial.CancelAsync();
                if (workerSearchStadiums != null)
                    workerSearchStadiums.CancelAsync();
                if (workerSearchAgents != null)
                    workerSearchAgents.CancelAsync();

                // Pairs with StartWorker in LoadGameData.
                SubscrivedEventsManager.getInstance().StopWorker();
            }
            catch (Exception ex)
            {
                createErrorLog(ex);
            }
        }

        /// <summary>
        /// Refreshes players on a fixed interval until Freezer.isRunning or gameLoaded turns false,
        /// or the game process is gone. The loop does not read CancellationPending, so CancelAsync
        /// alone does not end it. With REFRESH_INTERVAL_SECS of 5, for example, each pass sleeps
        /// 5000 ms.
        /// </summary>
        private void worker_Freezer_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                do
                {
                    // This exit applies only while the last game response is OK. It then clears
                    // both flags, which also ends the buffering loop and this loop.
                    if (fmDataContext.LastGameResponse == GameResponse.OK && (ProcessManager.FMProcess.Process == null || ProcessManager.FMProcess.Process.HasExited))
                    {
                        Freezer.isRunning = false;
                        gameLoaded = false;
                        return;
                    }

                    // Without permission the loop still runs but only sleeps.
                    if (licenseManager.CheckIfHasPermission(false,true))
                    {
                        freezer.RefreshPlayers();
                    }

                    Thread.Sleep(Freezer.REFRESH_INTERVAL_SECS * 1000);
                }
                while (Freezer.isRunning && gameLoaded);
            }
            catch (Exception ex)
            {
                // The error is shown asynchronously on the UI dispatcher, and the worker ends
                // after logging.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback((param) =>
                    {
                        MessageBox.Show(getString("general_error_message_xml"), getString("general.error"),
                            MessageBoxButton.OK, MessageBoxImage.Error);
                        return null;
                    }), null);

                createErrorLog(ex);
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the favorites menu from scratch, so it is safe to call again after a reload.
        /// For each gamer it adds a profile entry, a separator, the gamer's nation, the contract
        /// club when there is one, and the national team for national managers. Each entry's Tag
        /// carries the memory address its click handler needs. A group of registered commands
        /// follows.
        /// </summary>
        public void createFavoritesMenu()
        {
            try
            {
                menuFavorites.Items.Clear();
                // With no gamer list the method returns before the registered commands are added,
                // so the menu stays empty.
                if (fmDataContext.Gamers == null)
                    return;
                foreach (Gamer gamer in fmDataContext.Gamers)
                {
                    var favItem = new MenuItem();
                    MenuItem sub_menu = new MenuItem();

                    favItem.Foreground = mainFrm.MenuSubItemBrushColor;
                    favItem.Header = gamer.DisplayedName;

                    sub_menu.Foreground = mainFrm.MenuSubItemBrushColor;
                    sub_menu.Header = getString("favorites.menu.showprofile");
                    // The click handler receives this item, whose Tag holds the gamer's memory
                    // address.
                    sub_menu.Tag = gamer.MemoryAddress;
                    sub_menu.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(FavoriteMenuShowGamerProfile));
                    favItem.Items.Add(sub_menu);

                    favItem.Items.Add(new Separator());

                    sub_menu = new MenuItem();
                    sub_menu.Foreground = mainFrm.MenuSubItemBrushColor;
                    sub_menu.Header = gamer.Nation.Name;
                    sub_menu.Tag = gamer.Nation.MemoryAddress;
                    sub_menu.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(FavoriteMenuShowNation));
                    favItem.Items.Add(sub_menu);

                    // The club entry and its separator appear only when the gamer has a contract.
                    if (gamer.HasContract)
                    {
                        favItem.Items.Add(new Separator());
                        sub_menu = new MenuItem();
                        if (mainFrm.MenuSubItemBrushColor != null)
                            sub_menu.Foreground = mainFrm.MenuSubItemBrushColor;
                        sub_menu.Header = gamer.Contract.Club.ShortName;
                        sub_menu.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(FavoriteMenuShowClub));
                        sub_menu.Tag = gamer.Contract.Club.MemoryAddress;
                        favItem.Items.Add(sub_menu);
                    }

                    // Added only for national team managers. The header is the NationalTeam object
                    // itself, so WPF shows its string form. The Tag is the address of that team's
                    // club, but the item still uses the nation handler.
                    if (gamer.NationalTeam != null && gamer.NationJob == JobType.Manager)
                    {
                        sub_menu = new MenuItem();
                        if (mainFrm.MenuSubItemBrushColor != null)
                            sub_menu.Foreground = mainFrm.MenuSubItemBrushColor;
                        sub_menu.Header = gamer.NationalTeam;
                        sub_menu.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(FavoriteMenuShowNation));
                        sub_menu.Tag = gamer.NationalTeam.Club.MemoryAddress;
                        favItem.Items.Add(sub_menu);
                    }
                    menuFavorites.Items.Add(favItem);
                }

                // now we add the command that are registered
                var registeredCommands = ActionManager.listRegisteredCommandsWithCategory();
                // The command list maps each category to a list of command names. Each category
                // becomes a submenu with one item per command.
                if (registeredCommands != null && registeredCommands.Count > 0)
                {
                    var registeredMenu = new MenuItem();
                    if (mainFrm.MenuSubItemBrushColor != null)
                        registeredMenu.Foreground = mainFrm.MenuSubItemBrushColor;
                    registeredMenu.Header = getString("registered.commands");
                    if (registeredCommands.Keys != null)
                    {
                        foreach (var category in registeredCommands.Keys)
                        {
                            List<String> commands = null;
                            // Null categories are skipped. A category with a null list still gets
                            // an empty submenu.
                            if (category != null && registeredCommands.TryGetValue(category, out commands))
                            {
                                MenuItem subMenu = new MenuItem();
                                if (mainFrm.MenuSubItemBrushColor != null)
                                    subMenu.Foreground = mainFrm.MenuSubItemBrushColor;
                                subMenu.Header = category;
                                if (commands != null)
                                {
                                    foreach (var cmd in commands)
                                    {
                                        MenuItem cmdMenu = new MenuItem();
                                        if (mainFrm.MenuSubItemBrushColor != null)
                                            cmdMenu.Foreground = mainFrm.MenuSubItemBrushColor;
                                        // The header is the localized run label followed by the
                                        // command name. The Tag keeps the bare name for
                                        // MenuPlayerRunCommand.
                                        cmdMenu.Header = getString("control.run") + cmd;
                                        cmdMenu.Tag = cmd;
                                        cmdMenu.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerRunCommand));
                                        subMenu.Items.Add(cmdMenu);
                                    }
                                }
                                registeredMenu.Items.Add(subMenu);
                            }
                        }
                    }

                    // The separator is added only when gamer entries come before the command
                    // group.
                    if (fmDataContext.Gamers != null && fmDataContext.Gamers.Count > 0)
                        menuFavorites.Items.Add(new Separator());
                    menuFavorites.Items.Add(registeredMenu);
                }
            }
            catch (Exception ex)
            {
                createErrorLog(ex, "An exception occurred while creating favorites menu !");
            }
        }

        /// <summary>
        /// Walks every player and reads PlayerRating.ActualBestPos, then discards the value. It
        /// returns at once while loading is postponed. When Scout.GeneralPositions exists, each
        /// read happens under a lock on it, so it is serialised with other code locking that
        /// object.
        /// </summary>
        private void bufferingThread_DoWork()
        {
            if (fmDataContext.LastGameResponse == GameResponse.LOAD_POSTPONED)
                return;
            if (fmDataContext.Players != null)
            {
                foreach (Player player in fmDataContext.Players)
                {
                    try
                    {
                        // Stops the walk and clears gameLoaded once the game process is missing or
                        // has exited, but only while the last response is OK.
                        if (fmDataContext.LastGameResponse == GameResponse.OK && (ProcessManager.FMProcess == null || ProcessManager.FMProcess.Process == null || ProcessManager.FMProcess.Process.HasExited))
                        {
                            gameLoaded = false;
                            return;
                        }
                        
                        if (Scout.GeneralPositions != null)
                        {
                            lock (Scout.GeneralPositions)
                                if (player.PlayerRating.ActualBestPos == null) {}
                        }
                        else
                            if (player.PlayerRating.ActualBestPos == null) {}
                    }
                    catch (ThreadAbortException ex) { }
                    catch (ThreadInterruptedException exx) { }
                    catch (Exception ex) { createErrorLog(ex); }
                }
            }
        }

        /// <summary>
        /// Save routes by the current page. The listed settings pages go through the permission
        /// check and SaveChanges. Any other page is saved directly by SaveChanges_X with no
        /// permission or save-game check. For example, an open wndSettings page takes the second
        /// path.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            if (!(paginaActual is wndSettings) && !(paginaActual is rating_settings)
                && !(paginaActual is wnd_FreezerSettings) && !(paginaActual is wndClubSettings)
                && !(paginaActual is wndFilterOptions) && !(paginaActual is wonderKidAttributesSettings)
                && !(paginaActual is wonderKidProbabilitiesSettings))
            {
                SaveChanges_X();
                return;
            }

            // Permission is checked here and again inside SaveChanges.
            if (CheckIfHasPermission(true,true))
            {
                SaveChanges();
            }
        }

        private void statusLbl(string t)
        {
            this.statusLabel.Content = t;
            this.statusLabel.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// After this, LoadGameData takes its StopAll branch and loads nothing until the mode is
        /// changed.
        /// </summary>
        private void unloadData()
        {
            FMDataContext.MemoryManager = HackerType.StopAll;
        }

        /// <summary>
        /// Saves the current page only when permission is granted, the page has a non-null Tag, and
        /// the save game captured at load time is still valid. An invalid save game unloads the
        /// data, resets the UI and throws, and the exception goes to the caller.
        /// </summary>
        [Slps.ProtectionAttributes.Feature("Execute")]
        private void SaveChanges()
        {           
            if (!CheckIfHasPermission(true, true))
                return;

            if (this.paginaActual != null && this.paginaActual != null)
            {
                if (paginaActual.Tag != null)
                {
                    if (CheckIfHasValidSaveGame(CurrentSaveGameID, true))
                        statusLbl(paginaActual.save());
                    else
                    {
                        gameLoaded = false;
                        unloadData();
                        resetUI();
                        // gameLoaded is cleared before throwing, which also ends the freezer and
                        // buffering loops.
                        throw new FMRTE_Exception("loaded.savegame.is.invalid");
                    }
                }
            }
        }

        /// <summary>
        /// The page's save method returns the text shown in the status label.
        /// </summary>
        private void SaveChanges_X()
        {
            if (this.paginaActual != null && this.paginaActual != null)
            {
                statusLabel.Content = paginaActual.save();
                statusLabel.Visibility = Visibility.Visible;
            }
        }

        private void searchClubByID(int searchID)
        {
        }

        private void searchPlayersByID(int searchID)
        {          
        }

        /// <summary>
        /// Starts thirteen search workers with the same ID. If any of them is still busy, all are
        /// asked to cancel and the search is queued again instead of starting. initWorkers runs
        /// first on every attempt.
        /// </summary>
        private void searchByID(int searchID)
        {

            try
            {
                initWorkers();
                if (workerSearchClubs.IsBusy || workerSearchPlayers.IsBusy || workerSearchStaff.IsBusy || workerSearchCity.IsBusy
                    || workerSearchNation.IsBusy
                    || workerSearchCompetitions.IsBusy || workerSearchInjuries.IsBusy || workerSearchWeather.IsBusy ||
                    workerSearchOfficial.IsBusy || workerSearchStadiums.IsBusy || workerSearchAgents.IsBusy || workerSearchAwards.IsBusy ||
                    workerSearchMediaSources.IsBusy)
                {
                    workerSearchClubs.CancelAsync();
                    workerSearchPlayers.CancelAsync();
                    workerSearchStaff.CancelAsync();
                    workerSearchCity.CancelAsync();
                    workerSearchNation.CancelAsync();
                    workerSearchCompetitions.CancelAsync();
                    workerSearchWeather.CancelAsync();
                    workerSearchInjuries.CancelAsync();
                    workerSearchOfficial.CancelAsync();
                    workerSearchStadiums.CancelAsync();
                    workerSearchAgents.CancelAsync();
                    workerSearchAwards.CancelAsync();
                    workerSearchMediaSources.CancelAsync();
                    // CancelAsync only sets CancellationPending. The search is queued again on the
                    // dispatcher until every worker's DoWork has returned and none reports busy.
                    Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => searchByID(searchID)));
                }
                else
                {
                    // Each worker gets searchID as its DoWork argument and runs in parallel with
                    // the others.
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
                    workerSearchAwards.RunWorkerAsync(searchID);
                    workerSearchMediaSources.RunWorkerAsync(searchID);
                }



            }


            catch (Exception ex)
            {
                // Errors from initWorkers or from starting a worker are shown asynchronously and
                // logged. Workers started before the failure keep running.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback((param) =>
                {
                    MessageBox.Show(getString("general_error_message_xml"), getString("general.error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }), null);
                createErrorLog(ex);
            }
        }
    }
}
