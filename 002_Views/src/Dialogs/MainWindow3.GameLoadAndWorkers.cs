/*
 * Watches the connection to the running game and the identity of its loaded save. When either
 * changes, it stops all background work, and once a game has been read it starts the loaders and
 * refresh loops. CheckStartupState reports incomplete game data; otherwise it fills the labels and
 * menus and then either runs LoadGameThread first or goes straight to StartBackgroundWorkers. The
 * club worker polls TryHandleSaveChange every five seconds. Every teardown path goes through
 * CancelAllWorkers, clears gameLoaded and calls hei to update the window. The gameLoaded flag,
 * GameContext.aqp and Config are shared by the UI thread and these workers.
 */
namespace Dialogs
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Windows;
    using System.Windows.Threading;

    internal sealed partial class MainWindow3 : Window, IBadgeHost, ILocalizable
    {
        /// <summary>
        /// Returns true while the session can go on: when no game is loaded, or when the save ID
        /// from AppServices.acr still equals a. It tears everything down and returns false when the
        /// session is disconnected and no live game process is found. It also returns false when
        /// the save ID differs. Passing b as true skips the teardown and dialog for a changed save,
        /// so the caller only gets false. An a of 0 or -1 returns false with no teardown.
        /// </summary>
        internal Boolean TryHandleSaveChange(Int32 a, Boolean b)
        {
            if (!this.gameLoaded)
            {
                return true;
            }
            // True only when the session state is Disconnected and there is no monitor, no
            // process, or the process has already exited.
            if (!(Config.ace() != SessionState.Disconnected || (ProcessMonitor.bth() != null && ProcessMonitor.bth().Process != null && !ProcessMonitor.bth().Process.HasExited)))
            {
                GameContext.aqp = GameState.NotLoaded;
                this.CancelAllWorkers();
                this.gameLoaded = false;
                this.hei();
                return false;
            }
            // A stored ID of 0 or -1 is never compared; such calls fall through to the final
            // false.
            if ((a != 0) && (a != -1))
            {
                if (AppServices.acr() != a)
                {
                    // The new ID is stored before branching, so CurrentSaveGameID follows the
                    // game's save even when b suppresses the teardown.
                    CurrentSaveGameID = AppServices.acr();
                    // An ID of 0 means the game reports no save at all; the else branch covers a
                    // different save being loaded. Both end with the same dialog.
                    if (CurrentSaveGameID == 0)
                    {
                        if (!b)
                        {
                            GameContext.aqp = GameState.NotLoaded;
                            this.CancelAllWorkers();
                            this.gameLoaded = false;
                            // Config is dropped here, so a new configuration must be obtained
                            // through AppServices.acj before the window can work again, as
                            // OnConnectClick does.
                            Config = null;
                            this.hei();
                            // Posted with BeginInvoke because this method also runs on the club
                            // worker thread; the call returns at once, so the worker does not wait
                            // for the user to close the dialog.
                            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback((e) =>
                            {
                                OptionDialog window = new OptionDialog();
                                window.SetMessage(ResourceStrings.dod(251908717));
                                window.SetInputText(ResourceStrings.dod(251908690));
                                window.Height = 200;
                                window.SetConfirmText(ResourceStrings.dod(251882119));
                                // Hiding the dismiss button and the extra option leaves the
                                // confirm button as the only way to close the modal dialog.
                                window.SetDismissVisible(false);
                                window.SetOptionVisible(false);
                                window.ShowDialog();
                                return null;
                            }), null);
                        }
                        return false;
                    }
                    else
                    {
                        if (!b)
                        {
                            GameContext.aqp = GameState.NotLoaded;
                            // In debug mode the save IDs are written to the diagnostics log before
                            // the teardown.
                            if (Config2.dow.DebugMode)
                            {
                                Logger.createDiagnosticsLog(string.Concat(new Object[] { ResourceStrings.dod(251916277), CurrentSaveGameID, ResourceStrings.dod(251916190), AppServices.acr(), ResourceStrings.dod(251879404) }));
                            }
                            this.CancelAllWorkers();
                            this.gameLoaded = false;
                            Config = null;
                            this.hei();
                            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback((h) =>
                            {
                                // The posted callback repeats the cancellation and the state reset
                                // on the UI thread, through the instance returned by GetCurrent,
                                // before showing the dialog.
                                GetCurrent().CancelAllWorkers();
                                GameContext.aqp = GameState.NotLoaded;
                                OptionDialog window = new OptionDialog();
                                window.SetMessage(ResourceStrings.dod(251908717));
                                window.SetInputText(ResourceStrings.dod(251908690));
                                window.Height = 200;
                                window.SetConfirmText(ResourceStrings.dod(251882119));
                                window.SetDismissVisible(false);
                                window.SetOptionVisible(false);
                                window.ShowDialog();
                                return null;
                            }), null);
                        }
                        return false;
                    }
                }
                else
                {
                    // Same save as the caller last recorded, so the session carries on.
                    return true;
                }
            }
            return false;
        }

        private void ShowRestartNotice()
        {
            // The notice text is built line by line, with empty AppendLine calls giving blank
            // lines between groups of resource strings.
            StringBuilder builder = new StringBuilder(ResourceStrings.dod(251915881));
            builder.AppendLine();
            builder.AppendLine(ResourceStrings.dod(251915847));
            builder.AppendLine();
            builder.AppendLine(ResourceStrings.dod(251916012));
            builder.AppendLine(ResourceStrings.dod(251915941));
            builder.AppendLine(ResourceStrings.dod(251915624));
            builder.AppendLine(ResourceStrings.dod(251915530));
            builder.AppendLine();
            builder.AppendLine(ResourceStrings.dod(251915674));
            OptionDialog window = new OptionDialog();
            window.SetMessage(ResourceStrings.dod(251915297));
            window.SetInputText(builder.ToString());
            window.Height = 320;
            window.SetConfirmText(ResourceStrings.dod(251882119));
            window.SetDismissVisible(false);
            window.SetOptionVisible(false);
            window.ShowDialog();
            // The file path starts from the application base directory. A separator is added only
            // when the directory string lacks one, so both forms give exactly one separator.
            string path = System.AppDomain.CurrentDomain.BaseDirectory;
            bool endsWithSeparator = path.EndsWith(Path.DirectorySeparatorChar.ToString());
            if (endsWithSeparator)
            {
                path = path + ResourceStrings.dod(251865957);
            }
            else
            {
                path = path + Path.DirectorySeparatorChar + ResourceStrings.dod(251865957);
            }
            // Delete failures, such as a locked file, are swallowed so the reset still continues;
            // File.Delete does not throw for a file that does not exist.
            try
            {
                File.Delete(path);
                // The second file name replaces the first one inside the same path, so both files
                // sit in the base directory.
                File.Delete(path.Replace(ResourceStrings.dod(251865957), ResourceStrings.dod(251865979)));
            }
            catch
            {
            }
            // A fresh configuration from AppServices.acj is stored straight away with state
            // Disconnected, an empty string and the ManagerInfo built just below.
            Config = AppServices.acj();
            ManagerInfo fmrteVersion = new ManagerInfo();
            fmrteVersion.cpq(5176624);
            fmrteVersion.cps(new DateTime(2012, 7, 0x19));
            Config.acn(SessionState.Disconnected, string.Empty, fmrteVersion);
            // The message shows the directory, obtained by stripping the file name back out of the
            // path.
            MessageBox.Show(ResourceStrings.dod(251915264) + path.Replace(ResourceStrings.dod(251865957), string.Empty), ResourceStrings.dod(251872029), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            // A new process is started from the running executable's path; nothing here ends
            // the current process.
            string rutaExe = Process.GetCurrentProcess().MainModule.FileName;
            Process p = new Process();
            p.StartInfo.FileName = rutaExe;
            p.Start();
        }

        internal void OnConnectClick ( Object a , System.Windows.RoutedEventArgs b )
        {
            // Logger.eac is set to DateTime.MaxValue before anything else is reset.
            Logger.eac = DateTime.MaxValue;
            // gameLoaded is cleared first, so worker loops that test it leave on their next pass;
            // CancelAllWorkers then signals the rest.
            this.gameLoaded = false;
            this.resetUI();
            GameContext.aqp = GameState.NotLoaded;
            this.CancelAllWorkers ( );
            Config = AppServices.acj();
            // The aca object is created only when missing and is otherwise kept, built from the
            // GameContext that aso returns and false.
            if (Config.aca == null)
            {
                Config.aca = new dje_qSYPCL66J9HYCSZ9VL6SAQMP7M8RFYWRT5T4AFA7V5EGM5VXEFNFJHDFX6W2HSC58S2LL8P68AHM3Z_ejd(GameContext.aso(), false);
            }
            Config.acn(SessionState.Disconnected, string.Empty, null);
            __na4f547159b708d4c02be8a94();
            GameSession d = Config.acg();
            // A null session hides ActionButton just as a false check does.
            if ((d != null) && d.__nbbc437f6fdf5d17e52f7391d())
            {
                ActionButton.Visibility = Visibility.Visible;
            }
            else
            {
                ActionButton.Visibility = Visibility.Collapsed;
            }
        }

        private void OnInitPlaceholder()
        {
        }

        private void CheckStartupState()
        {
            // Each failing GameState shows its own error and returns, so only a state that passes
            // every check reaches the UI setup and the loader start below.
            try
            {
                if (GameContext.aqp == GameState.SquadIdsMissing)
                {
                    MessageBox.Show(getString(ResourceStrings.dod(251915440)) + ResourceStrings.dod(251913060));
                    return;
                }
                if (GameContext.aqp == GameState.LeagueInfoMissing)
                {
                    MessageBox.Show(ResourceStrings.dod(251913032), ResourceStrings.dod(251875211), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                if (GameContext.aqp == GameState.SearchFilesIncomplete)
                {
                    MessageBox.Show(ResourceStrings.dod(251913187) + Environment.NewLine + ResourceStrings.dod(251913122), ResourceStrings.dod(251875211), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                if (GameContext.aqp == GameState.PlayerInfoMissing)
                {
                    MessageBox.Show(ResourceStrings.dod(251912771), ResourceStrings.dod(251875211), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                // When DebugMode is off, the user may answer Yes to turn it on in Config2.dow;
                // either way a diagnostics entry is written before returning.
                if (GameContext.aqp == GameState.NotLoaded)
                {
                    if (!Config2.dow.DebugMode)
                    {
                        if (MessageBox.Show(ResourceStrings.dod(251912938) + Environment.NewLine + Environment.NewLine + ResourceStrings.dod(251912921) + Environment.NewLine + Environment.NewLine + ResourceStrings.dod(251912516), ResourceStrings.dod(251875211), MessageBoxButton.YesNo, MessageBoxImage.Hand) == MessageBoxResult.Yes)
                        {
                            Config2.dow.DebugMode = true;
                        }
                    }
                    else
                    {
                        MessageBox.Show(ResourceStrings.dod(251912938) + Environment.NewLine + Environment.NewLine + ResourceStrings.dod(251912921), ResourceStrings.dod(251875211), MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                    Logger.createDiagnosticsLog(ResourceStrings.dod(251912938));
                    return;
                }
                // ResultsPage is cleared before the window is filled again for the current data.
                this.ResultsPage = null;
                if (Config != null)
                {
                    // Entries whose name fields are all empty are removed from apq and apn. For
                    // example, an apq entry with Name and ShortName both empty is dropped, while
                    // one with only a ShortName stays.
                    if (GameContext.apq != null)
                    {
                        GameContext.apq.RemoveAll(a => a.ShortName == string.Empty && a.Name == string.Empty);
                    }
                    if (GameContext.apn != null)
                    {
                        GameContext.apn.RemoveAll(a => a.FirstName == string.Empty && a.LastName == string.Empty && a.Nickname == string.Empty);
                    }
                }
                // The label prefix depends on ProcessMonitor.bth().isWSM, and the Description from
                // Config.aby.cho() is then appended to it.
                if (ProcessMonitor.bth().isWSM)
                {
                    InfoLabel.Content = ResourceStrings.dod(251912621);
                }
                else
                {
                    InfoLabel.Content = ResourceStrings.dod(251912653);
                }
                InfoLabel.Content = string.Concat(InfoLabel.Content, Config.aby.cho().Description);
                CountLabel.Content = getString(ResourceStrings.dod(251912597));
                CountLabel.Visibility = Visibility.Visible;
                // The current save ID is recorded here; this is the value the club worker later
                // compares against through TryHandleSaveChange.
                CurrentSaveGameID = AppServices.acr();
                heh();
                BuildMainContextMenu();
                BuildActionsMenu();
                hdm();
                RebuildShortlistsMenu();
                // For NeedsSetup a modal dialog comes first. Only an accepted dialog calls
                // Config.aco(true) and runs hei on the dispatcher; WPF's ShowDialog returns false
                // when the dialog closes without a result.
                if (GameContext.aqp == GameState.NeedsSetup)
                {
                    dje_qP8M3D4YKE7CHT9L9TYSXBDGELVLQ8KCTBJUL67R57P8DEM5F5NU8PE3PAWPG9PQCHY3WPE23TL7RD_ejd splashScreen = new dje_qP8M3D4YKE7CHT9L9TYSXBDGELVLQ8KCTBJUL67R57P8DEM5F5NU8PE3PAWPG9PQCHY3WPE23TL7RD_ejd();
                    if (splashScreen.ShowDialog().Value)
                    {
                        Config.aco(true);
                        this.Dispatcher.Invoke(new NotifyHandler(this.hei), new Object[0]);
                    }
                }
                // When the session's check passes, loading runs on a new background thread at
                // highest priority, and that thread starts the background workers when it ends.
                // Otherwise the workers start at once. Any previous loader thread is interrupted
                // and dropped first.
                if (Config.acg().__n7e4c63cf91e09e422db37835().__n1de15924485d298024ed7705())
                {
                    if (LoaderThreadTwo != null)
                    {
                        LoaderThreadTwo.Interrupt();
                        LoaderThreadTwo = null;
                    }
                    LoaderThreadTwo = new System.Threading.Thread(new ParameterizedThreadStart(this.LoadGameThread));
                    LoaderThreadTwo.Name = ResourceStrings.dod(251912319);
                    LoaderThreadTwo.Priority = System.Threading.ThreadPriority.Highest;
                    LoaderThreadTwo.IsBackground = true;
                    LoaderThreadTwo.Start();
                }
                else
                {
                    this.StartBackgroundWorkers();
                }
                return;
            }
            catch (Exception ex)
            {
                // Any failure posts an error box to the UI thread, logs the exception and saves
                // the Config2.dow settings.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (DispatcherOperationCallback) delegate(Object e)
                {
                    MessageBox.Show(ResourceStrings.dod(251874500), ResourceStrings.dod(251872125), MessageBoxButton.OK, MessageBoxImage.Hand);
                    return null;
                }, null);
                createErrorLog(ex, ResourceStrings.dod(251912279));
                Config2.dow.Save();
                return;
            }
        }

        private void StartBackgroundWorkers()
        {
            try
            {
                // Freezer state is partly static: saveID and lastUpdateDT are read from
                // AppServices at start, and isRunning set to true is the flag RefreshPlayersLoop
                // loops on.
                Freezer = new FMRTE_Framework.Freezer.Freezer();
                Freezer.loadData();
                FMRTE_Framework.Freezer.Freezer.saveID = AppServices.acr();
                FMRTE_Framework.Freezer.Freezer.lastUpdateDT = AppServices.acp();
                FMRTE_Framework.Freezer.Freezer.isRunning = true;
                PlayerLoadWorker = new BackgroundWorker();
                PlayerLoadWorker.WorkerSupportsCancellation = true;
                PlayerLoadWorker.DoWork += new DoWorkEventHandler(this.RefreshPlayersLoop);
                PlayerLoadWorker.RunWorkerAsync();
                // A previous club worker is only asked to cancel and then dropped. Its loop ends
                // by itself once gameLoaded is false or the save check fails.
                if (ClubLoadWorker != null)
                {
                    ClubLoadWorker.CancelAsync();
                    ClubLoadWorker = null;
                }
                ClubLoadWorker = new BackgroundWorker();
                ClubLoadWorker.WorkerSupportsCancellation = true;
                ClubLoadWorker.DoWork += delegate(Object a, DoWorkEventArgs b)
                {
                    try
                    {
                        // The club worker does nothing unless the session state is Connected.
                        if (Config.ace() != SessionState.Connected)
                        {
                            return;
                        }
                        GameContext.aso();
                        // The save ID is captured once; any later difference reported by
                        // AppServices.acr counts as a changed save.
                        int num = this.CurrentSaveGameID;
                        DateTime now = DateTime.Now;
                        this.Dispatcher.Invoke(new NotifyHandler(this.hei), new Object[0]);
                        while (this.gameLoaded)
                        {
                            try
                            {
                                // TimeSpan.Minutes is the minutes component of the elapsed time.
                                // With 5-second sleeps, Minutes first reads 2 after about 24 polls
                                // (120 s). The timer then resets, Config.aco(false) runs and the
                                // window is refreshed through hei.
                                if (DateTime.Now.Subtract(now).Minutes >= 2)
                                {
                                    now = DateTime.Now;
                                    Config.aco(false);
                                    this.Dispatcher.Invoke(new NotifyHandler(this.hei), new Object[0]);
                                }
                            }
                            catch
                            {
                            }
                            // With b false, a failed check has already torn down the session and
                            // shown its dialog where needed, so the worker only clears its flag,
                            // refreshes and exits.
                            if (!this.TryHandleSaveChange(num, false))
                            {
                                this.gameLoaded = false;
                                this.hei();
                                return;
                            }
                            Thread.Sleep(5000);
                        }
                    }
                    catch (Exception exception2)
                    {
                        // The callback delegate is created once, cached in ScrollCallback and
                        // posted to the UI thread to show the unavailable message.
                        if (ScrollCallback == null)
                        {
                            ScrollCallback = new DispatcherOperationCallback(ShowUnavailableMessage);
                        }
                        Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, ScrollCallback, null);
                        createErrorLog(exception2, ResourceStrings.dod(251916101));
                    }
                };
                ClubLoadWorker.RunWorkerAsync();
                // The best-position pass runs on a background thread, so it does not keep the
                // process alive on exit.
                LoaderThread = new Thread(new ThreadStart(this.ComputeBestPositions));
                LoaderThread.IsBackground = true;
                LoaderThread.Start();
                // The notification worker starts only when Licensing.dmd().dmu(false, true)
                // returns true.
                if (Licensing.dmd().dmu(false, true))
                {
                    FMRTE_GUI.Pages.NotificationManager.SubscrivedEventsManager.getInstance().StartWorker();
                }
            }
            catch (Exception exception)
            {
                this.LogError(exception);
            }
        }

        /// <summary>
        /// Aborts any running best-position thread, clears every player's _Rating, and starts a new
        /// ComputeBestPositions thread. All exceptions, including one from a null apn list, are
        /// swallowed.
        /// </summary>
        internal void ResetRatingsAndRestart()
        {
            try
            {
                if (LoaderThread != null)
                {
                    LoaderThread.Abort();
                    LoaderThread = null;
                }
                foreach (FMRTE_Framework.GameObjects.Player player in GameContext.apn)
                {
                    player._Rating = null;
                }
                LoaderThread = new Thread(new ThreadStart(this.ComputeBestPositions));
                LoaderThread.IsBackground = true;
                LoaderThread.Start();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Runs on LoaderThreadTwo and ignores its argument. The SaveLock from ahr(false) is handed
        /// to ato. The finally block calls aiy on it and starts the background workers whether or
        /// not loading threw.
        /// </summary>
        private void LoadGameThread(Object a)
        {
            SaveLock notificationsFacade = SaveLock.ahr(false);
            try
            {
                GameContext saveGame = GameContext.aso();
                saveGame.aqs = true;
                // Dispatcher.Invoke blocks this thread until hei has run on the UI thread, so the
                // window has been updated before ato begins.
                Dispatcher.Invoke(new NotifyHandler(this.hei), new Object[0]);
                GameContext.aso().ato(notificationsFacade);
            }
            catch (Exception exception)
            {
                Logger.createErrorLog(exception, ResourceStrings.dod(251912236));
            }
            finally
            {
                Dispatcher.Invoke(new NotifyHandler(this.hei), new object[0]);
                notificationsFacade.aiy();
                this.StartBackgroundWorkers();
            }
        }

        private void CancelAllWorkers ( )
        {
            try
            {
                // Threads are interrupted or aborted. Each BackgroundWorker only gets CancelAsync,
                // which sets CancellationPending and returns at once, so it stops only when its
                // own code checks that flag or its loop condition. Null workers are skipped. An
                // exception is logged and leaves the remaining workers unsignalled.
                AppServices.ack();
                if (LoaderThreadTwo != null)
                {
                    LoaderThreadTwo.Interrupt();
                }
                if (LoaderThread != null)
                {
                    LoaderThread.Abort();
                }
                if (ClubLoadWorker != null)
                {
                    ClubLoadWorker.CancelAsync();
                }
                if (PlayerLoadWorker != null)
                {
                    PlayerLoadWorker.CancelAsync();
                }
                if (this.ImageLoadWorker != null)
                {
                    this.ImageLoadWorker.CancelAsync();
                }
                if (this.PlayerSearchWorker != null)
                {
                    this.PlayerSearchWorker.CancelAsync();
                }
                if (this.CompetitionSearchWorker != null)
                {
                    this.CompetitionSearchWorker.CancelAsync();
                }
                if (this.BadgeWorker != null)
                {
                    this.BadgeWorker.CancelAsync();
                }
                if (this.NationSearchWorker != null)
                {
                    this.NationSearchWorker.CancelAsync();
                }
                if (this.OfficialSearchWorker != null)
                {
                    this.OfficialSearchWorker.CancelAsync();
                }
                if (this.ExportWorker != null)
                {
                    this.ExportWorker.CancelAsync();
                }
                if (this.AgentSearchWorker != null)
                {
                    this.AgentSearchWorker.CancelAsync();
                }
                if (this.CitySearchWorker != null)
                {
                    this.CitySearchWorker.CancelAsync();
                }
                if (this.StaffSearchWorker != null)
                {
                    this.StaffSearchWorker.CancelAsync();
                }
                if (this.CacheWorker != null)
                {
                    this.CacheWorker.CancelAsync();
                }
                if (this.IndexWorker != null)
                {
                    this.IndexWorker.CancelAsync();
                }
                if (this.CleanupWorker != null)
                {
                    this.CleanupWorker.CancelAsync();
                }
                FMRTE_GUI.Pages.NotificationManager.SubscrivedEventsManager.getInstance().StopWorker();
                return;
            }
            catch (Exception exception3)
            {
                Logger.createErrorLog(exception3);
                return;
            }
        }

        /// <summary>
        /// DoWork body of PlayerLoadWorker. Each pass first ends the session when it is
        /// Disconnected and the game process is gone, then refreshes players through the Freezer
        /// when the GetNavigation check passes. It then sleeps REFRESH_INTERVAL_SECS seconds; a
        /// value of 3 gives 3000 ms.
        /// </summary>
        private void RefreshPlayersLoop(Object a, DoWorkEventArgs b)
        {
            try
            {
                do
                {
                    if (!(Config.ace() != SessionState.Disconnected || (ProcessMonitor.bth() != null && ProcessMonitor.bth().Process != null && !ProcessMonitor.bth().Process.HasExited)))
                    {
                        FMRTE_Framework.Freezer.Freezer.isRunning = false;
                        gameLoaded = false;
                        hei();
                        return;
                    }
                    if (GetNavigation().dmu(false, true))
                    {
                        Freezer.RefreshPlayers();
                    }
                    System.Threading.Thread.Sleep(FMRTE_Framework.Freezer.Freezer.REFRESH_INTERVAL_SECS*1000);
                }
                while (FMRTE_Framework.Freezer.Freezer.isRunning && gameLoaded);
            }
            catch (Exception exception)
            {
                // The notice callback is cached on first use and posted to the UI thread; the loop
                // is not restarted after an exception.
                if (CloseCallback == null)
                {
                    CloseCallback = new DispatcherOperationCallback(ShowUnavailableNotice);
                }
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, CloseCallback, null);
                LogError(exception);
            }
        }

        private void ComputeBestPositions()
        {
            // Returns at once when the session is Connected.
            if (Config.ace() == SessionState.Connected)
            {
                return;
            }
            try
            {
                // The walk runs over a ToList snapshot, so changes to apn during the walk do not
                // affect the iteration.
                List<FMRTE_Framework.GameObjects.Player> players = GameContext.apn.ToList();
                if (players != null)
                {
                    foreach (FMRTE_Framework.GameObjects.Player player in players)
                    {
                        try
                        {
                            // Leaves the walk and marks the game unloaded when the session is
                            // disconnected and no live game process is found.
                            if (!(Config.ace() != SessionState.Disconnected || (ProcessMonitor.bth() != null && ProcessMonitor.bth().Process != null && !ProcessMonitor.bth().Process.HasExited)))
                            {
                                gameLoaded = false;
                                hei();
                                return;
                            }
                            // When Scout.GeneralPositions exists, each player's ActualBestPos is
                            // read while holding a lock on it, so the read is serialised with any
                            // code that locks the same object.
                            if (FMRTE_Framework.Scouting.Scout.GeneralPositions != null)
                            {
                                lock (FMRTE_Framework.Scouting.Scout.GeneralPositions)
                                {
                                    if (player.PlayerRating.ActualBestPos != player.PlayerRating.ActualBestPos)
                                    {
                                    }
                                }
                            }
                            else if (player.PlayerRating.ActualBestPos != player.PlayerRating.ActualBestPos)
                            {
                            }
                        }
                        catch (ThreadAbortException)
                        {
                        }
                        catch (ThreadInterruptedException)
                        {
                        }
                        catch (Exception exception)
                        {
                            // Failures for one player are logged and the walk moves on to the next
                            // player.
                            LogError(exception);
                        }
                    }
                }
            }
            catch (Exception exception2)
            {
                LogError(exception2);
            }
        }

        private void OnSecureHandlerClick(object a, RoutedEventArgs b)
        {
            // Forwards the window, sender and event arguments, together with ResourceLoader.ant()
            // and a fixed key string, to ResourceLoader.ans().bfl.
            ResourceLoader.ans().bfl(ResourceLoader.ant(), "p=83`kND$k", new Object[] { this, a, b }, null, null);
        }

        private void statusLbl ( String a )
        {
            this.CountLabel.Content = a;
            this.CountLabel.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Only the game state is reset; gameLoaded and the workers are left as they are.
        /// </summary>
        private void unloadData ( )
        {
            GameContext.aqp = GameState.NotLoaded;
        }

        private void OnSecureCloseClick ( )
        {
            // Forwards the window, together with ResourceLoader.ant() and a fixed key string, to
            // ResourceLoader.ans().bfl.
            ResourceLoader.ans().bfl(ResourceLoader.ant(), "LsP,AkND$k", new Object[] { this }, null, null);
        }

        private void SavePageStatus ( )
        {
            // Shows the string returned by save on the current page in CountLabel, and does so
            // only when a page is set.
            if ( ( this.paginaActual != null ) && ( this.paginaActual != null ) )
            {
                this.CountLabel.Content = this.paginaActual.save ( );
                this.CountLabel.Visibility = Visibility.Visible;
            }
        }

        private void OnEmptyEventOne(int a)
        {
        }

        private void OnEmptyEventTwo(int a)
        {
        }

        private void ToggleWorkers(int a)
        {
            try
            {
                // StartSearchWorkers prepares the workers first; the busy check below then reads
                // IsBusy on each of them.
                this.StartSearchWorkers ( );
                if ( !( ( ( ( this.PlayerSearchWorker.IsBusy || this.NationSearchWorker.IsBusy ) || ( this.OfficialSearchWorker.IsBusy || this.ImageLoadWorker.IsBusy ) ) || ( ( this.BadgeWorker.IsBusy || this.ExportWorker.IsBusy ) || ( this.AgentSearchWorker.IsBusy || this.CitySearchWorker.IsBusy ) ) ) || ( this.StaffSearchWorker.IsBusy || this.CacheWorker.IsBusy ) || ( this.IndexWorker.IsBusy || this.CleanupWorker.IsBusy || this.CompetitionSearchWorker.IsBusy ) ) )
                {
                    // When none of the checked workers is busy, all of them start with the same
                    // argument a.
                    this.PlayerSearchWorker.RunWorkerAsync ( a );
                    this.NationSearchWorker.RunWorkerAsync ( a );
                    this.OfficialSearchWorker.RunWorkerAsync ( a );
                    this.ImageLoadWorker.RunWorkerAsync ( a );
                    this.CompetitionSearchWorker.RunWorkerAsync ( a );
                    this.BadgeWorker.RunWorkerAsync ( a );
                    this.AgentSearchWorker.RunWorkerAsync ( a );
                    this.ExportWorker.RunWorkerAsync ( a );
                    this.CitySearchWorker.RunWorkerAsync ( a );
                    this.StaffSearchWorker.RunWorkerAsync ( a );
                    this.CacheWorker.RunWorkerAsync ( a );
                    this.IndexWorker.RunWorkerAsync ( a );
                    this.CleanupWorker.RunWorkerAsync ( a );
                }
                else
                {
                    // When any worker is busy, all are asked to cancel and the method is queued to run
                    // again with the same argument. A RunWorkerAsync call on a still-busy worker
                    // throws InvalidOperationException, which ends up in the catch below.
                    this.PlayerSearchWorker.CancelAsync ( );
                    this.NationSearchWorker.CancelAsync ( );
                    this.OfficialSearchWorker.CancelAsync ( );
                    this.ImageLoadWorker.CancelAsync ( );
                    this.CompetitionSearchWorker.CancelAsync ( );
                    this.BadgeWorker.CancelAsync ( );
                    this.AgentSearchWorker.CancelAsync ( );
                    this.ExportWorker.CancelAsync ( );
                    this.CitySearchWorker.CancelAsync ( );
                    this.StaffSearchWorker.CancelAsync ( );
                    this.CacheWorker.CancelAsync ( );
                    this.IndexWorker.CancelAsync ( );
                    this.CleanupWorker.CancelAsync ( );
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action<int>(this.ToggleWorkers), a);
                }
            }
            catch (Exception exception)
            {
                // The warning callback is cached on first use, posted to the UI thread and the
                // exception logged.
                if (OpenCallback == null)
                {
                    OpenCallback = new DispatcherOperationCallback(ShowUnavailableWarning);
                }
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, OpenCallback, null);
                this.LogError(exception);
            }
        }
    }
}
