/*
 * Toolbar, search box and save-game handling for the main window: it seeds the built-in action
 * presets, runs searches, reloads the current page and opens tools, and it loads a game and
 * watches that it stays usable. A load clears gameLoaded, closes the session, stops workers,
 * builds a new static fmDataContext and then lets GameWasLoaded set gameLoaded and fill the UI.
 * While gameLoaded is true, the background watcher polls CheckIfHasValidSaveGame every five
 * seconds against the save-game ID captured at its start. A changed save, a lost ID or an exited
 * process clears gameLoaded, which ends that loop, closes the session and can post a warning to
 * the UI thread.
 */
using FMRTE_Framework.ActionsCenter.XML;
using System.Text;
using FMRTE_Framework.Settings;
using FMRTE_Framework.ActionsCenter;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.Core.Exporters;
using FMRTE_GUI.Pages;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Threading;

using FMRTE_GUI.windows;
using FMRTE_Framework.Exceptions;
using System.Threading;
using System.ServiceModel;
namespace FMRTE_GUI
{
    /// <summary>
    /// Interaction logic for mainFrm.xaml
    /// </summary>
    partial class mainFrm : Window
    {
        /// <summary>
        /// Loads every preset from the ActionsCenter folder under the application base directory,
        /// then builds and saves each built-in preset whose name is not yet registered. The whole
        /// body shares one try, so an exception in any step is logged rather than thrown, and the
        /// presets after the failing one are not created on that run.
        /// </summary>
        private void loadDefaultPresets()
        {
            try
            {
                // Loading comes before the IsRegistered tests so presets already on disk count as
                // registered and are kept unchanged instead of being written again.
                ActionManager.loadAllPresets(AppDomain.CurrentDomain.BaseDirectory + "ActionsCenter");
                ActionList actions;

                // The name tested here matches the name given to ActionManagerExporter, not the
                // first argument of createAndSaveNewAction ("Modify Youngsters" here), so that
                // exporter name is what keeps the preset from being recreated.
                if (!ActionManager.IsRegistered("Keep Youngsters 1"))
                {

                    // Each block reuses the same actions variable with a fresh ActionList, so no
                    // block's actions leak into the next preset.
                    actions = new ActionList();
                    actions.addAction(new FMAction(DestinationType.Player, "inf_b", "AddToFieldValue", 0));
                    actions.addAction(new FMAction(DestinationType.Player, "pot_ca", "AddToFieldValue", 0));
                    actions.addAction(new FMAction(DestinationType.Player, "numeri_0d", "SetVisibility", 0));
                    actions.addAction(new FMAction(DestinationType.Player, "nume_0e", "ParseStringToFieldValue", 0));
                    ActionManager.createAndSaveNewAction("Modify Youngsters", new ActionManagerExporter("Keep Youngsters 1", FMRTE_version, true, actions));
                }

                if (!ActionManager.IsRegistered("Keep Youngsters 2"))
                {
                    actions = new ActionList();
                    actions.addAction(new FMAction(DestinationType.Player, "MYDATAFIELD", "RunFunction", 0));
                    actions.addAction(new FMAction(DestinationType.Player, "numeri_0d", "SetVisibility", 0));
                    actions.addAction(new FMAction(DestinationType.Player, "numeri_0e", "SetVisibility", 0));
                    actions.addAction(new FMAction(DestinationType.Player, "nume_0f", "SetFieldValue", 0));
                    ActionManager.createAndSaveNewAction("Modify Youngsters (Restore)", new ActionManagerExporter("Keep Youngsters 2", FMRTE_version, true, actions));
                }

                if (!ActionManager.IsRegistered("Keep Youngsters 3"))
                {
                    actions = new ActionList();
                    actions.addAction(new FMAction(DestinationType.Player, "MYDATAFIELD", "RemoveTraits", 0));
                    actions.addAction(new FMAction(DestinationType.Player, "numeri_0d", "AddToFieldValue", 0));
                    actions.addAction(new FMAction(DestinationType.Player, "pot_ca", "SubtractFromFieldValue", 0));
                    actions.addAction(new FMAction(DestinationType.Player, "inf_b", "SubtractFromFieldValue", 0));
                    ActionManager.createAndSaveNewAction("Modify Youngsters (No age change)", new ActionManagerExporter("Keep Youngsters 3", FMRTE_version, true, actions));
                }

                if (!ActionManager.IsRegistered("Copy Image 1"))
                {
                    actions = new ActionList();
                    actions.addAction(new FMAction(DestinationType.Player, "photo", "ParseStringToFieldValue", 0));
                    ActionManager.createAndSaveNewAction("Copy Image", new ActionManagerExporter("Copy Image 1", FMRTE_version, true, actions));
                }

                // The presets the players list's Heal, Inspire, Remove bans and Destroy buttons apply,
                // setting what the team staff list's buttons of the same names set on each player. The
                // contract's happiness, which Inspire there sets only for a player under contract, is
                // left out: a preset can't test for the contract. They are kept with the loaded presets.
                string presetsFolder = AppDomain.CurrentDomain.BaseDirectory + "ActionsCenter";
                // Unlike the blocks above, these pass a literal value as the third argument (for
                // example Condition "10000") and a full file path under the presets folder as the
                // first. Each block stands alone, so one missing preset is rebuilt without
                // touching the others.
                if (!ActionManager.IsRegistered("MentalHealTeam"))
                {
                    actions = new ActionList();
                    actions.addAction(new FMAction(DestinationType.Player, "IsInjured", "false", 0));
                    actions.addAction(new FMAction(DestinationType.Player, "Condition", "10000", 0));
                    actions.addAction(new FMAction(DestinationType.Player, "Jadeness", "0", 0));
                    actions.addAction(new FMAction(DestinationType.Player, "Fitness", "10000", 0));
                    ActionManager.createAndSaveNewAction(System.IO.Path.Combine(presetsFolder, "MentalHealTeam.xml"), new ActionManagerExporter("MentalHealTeam", FMRTE_version, true, actions));
                }

                if (!ActionManager.IsRegistered("InspireTeam"))
                {
                    actions = new ActionList();
                    actions.addAction(new FMAction(DestinationType.Player, "Morale", "20", 0));
                    actions.addAction(new FMAction(DestinationType.Player, "Jadeness", "0", 0));
                    ActionManager.createAndSaveNewAction(System.IO.Path.Combine(presetsFolder, "InspireTeam.xml"), new ActionManagerExporter("InspireTeam", FMRTE_version, true, actions));
                }

                if (!ActionManager.IsRegistered("RemoveBans"))
                {
                    actions = new ActionList();
                    actions.addAction(new FMAction(DestinationType.Player, "IsBanned", "false", 0));
                    ActionManager.createAndSaveNewAction(System.IO.Path.Combine(presetsFolder, "RemoveBans.xml"), new ActionManagerExporter("RemoveBans", FMRTE_version, true, actions));
                }

                if (!ActionManager.IsRegistered("DestroyTeams"))
                {
                    actions = new ActionList();
                    actions.addAction(new FMAction(DestinationType.Player, "Morale", "1", 0));
                    actions.addAction(new FMAction(DestinationType.Player, "Jadeness", "10000", 0));
                    actions.addAction(new FMAction(DestinationType.Player, "Fitness", "5000", 0));
                    actions.addAction(new FMAction(DestinationType.Player, "Condition", "5000", 0));
                    ActionManager.createAndSaveNewAction(System.IO.Path.Combine(presetsFolder, "DestroyTeams.xml"), new ActionManagerExporter("DestroyTeams", FMRTE_version, true, actions));
                }
            }
            catch (Exception ex)
            {
                // The error is only logged: startup goes on with whichever presets were loaded or
                // created before the exception.
                createErrorLog(ex, "Error loading default presets");
            }
        }

        /// <summary>
        /// The base handler runs first, and then a left press on any area that does not handle it
        /// itself lets the user drag the borderless window.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {

            base.OnMouseLeftButtonDown(e);
            DragMove();
        }

        /// <summary>
        /// Acts only on the Enter key (Key.Return and Key.Enter are the same WPF key value). It
        /// needs a loaded game, picks or creates a search tab, clears that tab, and then searches
        /// by ID or by name before showing the search page.
        /// </summary>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Enter)
            {
                try
                {
                    // Both flags are checked: gameLoaded can be true while fmDataContext is still
                    // null, and searching then would fail.
                    if (!this.gameLoaded || fmDataContext == null)
                    {
                        System.Windows.MessageBox.Show(getString("NoGameLoaded"), FMRTE_version, MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                    // With a tab open and the new-tab box ticked, a fresh tab replaces
                    // searchLoader. With no tab, one is created whatever the box says, and
                    // otherwise the open tab is reused.
                    if (searchLoader != null && chk_NewSearchTab.IsChecked.Value)
                    {
                        searchLoader = addNewSearchTab();
                    }
                    else
                    {
                        if (searchLoader == null)
                        {
                            searchLoader = addNewSearchTab();
                        }
                    }

                    // newSearch resets the chosen tab so the results of this search do not mix
                    // with the previous ones.
                    if (searchLoader != null) searchLoader.newSearch();

                    int id;
                    // Text such as "12345" or "-7" parses and goes to the ID search, and
                    // int.TryParse also allows surrounding spaces. "Smith", or a number too large
                    // for an int, goes to the name search.
                    if (int.TryParse(this.txtSearch.Text, out id))
                    {
                        searchByID(id);//If is number search ID in the database (100 % good).
                        selectSearchPage();
                    }
                    else
                    { //If is name search name in the database

                        searchByName();
                        selectSearchPage();
                    }
                }
                catch (Exception ex)
                {
                    // Any failure during the search is shown to the user with its message, so the
                    // key press never throws out of the handler.
                    MessageBox.Show(getString("ErrorWithSearch") + ex.Message, getString("ErrorWithSearch2"));
                }
            }
        }

        private void btnClearSearchBox_Click(object sender, RoutedEventArgs e)
        {
            this.txtSearch.Text = string.Empty;
        }

        /// <summary>
        /// Reloads the current page by calling its load(int) with the address taken from its Tag. A
        /// BaseObject Tag gives its MemoryAddress, an int Tag is used as is, and any other Tag
        /// leaves -1.
        /// </summary>
        private void btnRefresh_Click(object sender, RoutedEventArgs e)
        {
            if (this.paginaActual != null && this.paginaActual.Tag != null)
            {
                int memoryAddress = -1;
                if (paginaActual.Tag is BaseObject)
                {
                    memoryAddress = ((BaseObject)paginaActual.Tag).MemoryAddress;
                }
                else if (paginaActual.Tag is int)
                {
                    memoryAddress = (int)paginaActual.Tag;
                }

                // A positive address is reloaded only while the save game is still valid (checked
                // silently) or when the page is the settings window. Zero or negative addresses,
                // including the -1 from an unknown Tag, reload without that check.
                if (memoryAddress > 0) // if 0 then is an added object by FMRTE_GUI
                {
                    if (CheckIfHasValidSaveGame(CurrentSaveGameID, silent: true) || paginaActual is wndSettings)
                    {
                        // The page's load(int), which every page has from basePage. Errors inside
                        // it come back wrapped in a TargetInvocationException.
                        paginaActual.GetType().GetMethod("load", new Type[] { typeof(int) }).Invoke(paginaActual, new object[] { memoryAddress });
                        // The page is recorded as loaded after load returns; if load throws, it is
                        // not recorded.
                        pagesAlreadyLoaded.Add(this.paginaActual);
                    }
                    else
                    {
                        bool refresh = true;
                        // Clearing gameLoaded ends the watcher loop on its next pass, before the
                        // session is closed and the UI reset.
                        this.gameLoaded = false;

                        if (refresh)
                        {
                            FMDataContext.State = SessionState.Closed;
                            this.resetUI(); // if no game is loaded then reset the UI

                            // The exception is not caught here, so it leaves the click handler
                            // after the UI has already been reset.
                            throw new FMRTE_Exception(getString("ErrorWithRead"));
                        }
                    }

                }
                else
                {
                    paginaActual.GetType().GetMethod("load", new Type[] { typeof(int) }).Invoke(paginaActual, new object[] { memoryAddress });
                    pagesAlreadyLoaded.Add(this.paginaActual);
                }

            }
        }

        /// <summary>
        /// Opens a tab for the object the game currently shows. With no known game version it can
        /// show a warning and opens nothing. Otherwise it can show a notice and then opens the tab
        /// whatever the answer was.
        /// </summary>
        private void btnCurrentScreen_Click(object sender, RoutedEventArgs e)
        {
            if (this.gameLoaded)
            {
                FMSupportedVersion currentGameVersion = Global.version;
                if (currentGameVersion == null)
                {

                    if (FMRTESettings.Config.ShowCurrentScreenNotWorkingWarning)
                    {

                        wndShowWarning wndWarning = new wndShowWarning();
                        wndWarning.SetTitle = getString("CurrentScreenNotSupported");
                        wndWarning.SetText = getString("ThisVersionIsntSupported1") + " " + currentGameVersion?.Description + getString("ThisVersionIsntSupported2");
                        wndWarning.SetBoolText = getString("DontShow");
                        wndWarning.Height = 150;
                        wndWarning.SetOKButtonText = getString("Yes");
                        wndWarning.SetCancelButtonText = getString("No");
                        if (wndWarning.ShowDialog() == true)
                        {
                            // The setting is stored only when the dialog returns true, as the
                            // negation of DontShow: ticking the box and pressing Yes turns the
                            // warning off, and pressing No keeps the current setting.
                            FMRTESettings.Config.ShowCurrentScreenNotWorkingWarning = !wndWarning.DontShow;
                            FMRTESettings.Config.Save();
                        }
                        wndWarning = null;
                    }
                }
                else
                {
                    if (FMRTESettings.Config.ShowCurrentScreenWarning)
                    {
                        wndShowWarning wndWarning = new wndShowWarning();
                        wndWarning.SetTitle = getString("CurrentScreenNotice");
                        wndWarning.SetText = getString("CurrentScreenNotice2") + Environment.NewLine + Environment.NewLine + getString("CurrentScreenNotice3") + Environment.NewLine + Environment.NewLine + getString("CurrentScreenNotice4") + Environment.NewLine + getString("CurrentScreenNotice5");
                        wndWarning.SetBoolText = getString("DontShow");
                        wndWarning.Height = 300;
                        wndWarning.SetOKButtonText = getString("Yes");
                        wndWarning.SetCancelButtonText = getString("No");
                        var res = wndWarning.ShowDialog();
                        // ShowDialog returns a nullable bool, so both HasValue and true are
                        // required before the choice is saved.
                        if (res.HasValue && res.Value == true)
                        {
                            FMRTESettings.Config.ShowCurrentScreenWarning = !wndWarning.DontShow;
                            FMRTESettings.Config.Save();
                        }
                        wndWarning = null;
                    }

                    // Global.ActiveObject may be null when nothing is on screen, and then no tab
                    // is added.
                    BaseObject currentObject = Global.ActiveObject;
                    if (currentObject != null)
                    {
                        genericAddTabItem(currentObject, true);
                    }
                }
            }
            else
            {
                System.Windows.MessageBox.Show(getString("NoGameLoaded"), FMRTE_version, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void btnOptions_Click(object sender, RoutedEventArgs e)
        {
            throw new Exception(getString("ErrorWithRead"));
        }

        /// <summary>
        /// Any failure to start the shell for the address is swallowed, so the click then does
        /// nothing.
        /// </summary>
        private void btnDonate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start("http://editor.example/fmrte2/donate.php");
            }
            catch (Exception) { }
        }

        private void btnHomePage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start("http://editor.example");
            }
            catch (Exception) { }
        }

        private void btnOnlineHelp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start("http://editor.example/docs");
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Each tool button below opens its window only when CheckIfHasPermission(true, true)
        /// returns true. A false result ends the click with nothing opened.
        /// </summary>
        private void btnShowFutureTransfers_Click(object sender, RoutedEventArgs e)
        {
            if (!CheckIfHasPermission(true, true)) { return; };
            ShowFutureTransfers();
        }

        private void btnShowRetirements_Click(object sender, RoutedEventArgs e)
        {
            if (!CheckIfHasPermission(true, true)) { return; };
            ShowRetirements();
        }

        private void btnFilter_Click(object sender, RoutedEventArgs e)
        {
            if (!CheckIfHasPermission(true, true)) { return; };
            ShowFilter();
        }

        private void btnMassEdit_Click(object sender, RoutedEventArgs e)
        {
            if (!CheckIfHasPermission(true, true)) { return; };
            ShowMassEdit();
        }

        private void btmPresetManager_Click(object sender, RoutedEventArgs e)
        {
            if (!CheckIfHasPermission(true, true)) { return; };
            ShowPresetManager();
        }

        private void btnFreezer_Click(object sender, RoutedEventArgs e)
        {
            if (!CheckIfHasPermission(true, true)) { return; };
            ShowFreezerManager();
        }

        private void btnNotifications_Click(object sender, RoutedEventArgs e)
        {
            if (!CheckIfHasPermission(true, true)) { return; };
            ShowNotifications();
        }

        /// <summary>
        /// Hovering over the left part of the search box only opens the options popup, while the
        /// options button toggles it open and shut.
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
        /// Both this handler and the clear handler set all ten search-type boxes alike, then call
        /// saveSerachOptions followed by Config.Save so the choice carries over to later runs.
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

        //event
        public void GameWasLoaded()
        {
            if (fmDataContext.GetLoadResult() == GameLoadResult.Loaded)
            {
                gameLoaded = true;
                LoadGameData();
            }
            else if (fmDataContext.GetLoadResult() == GameLoadResult.AccessDenied)
            {
                // The message shows the app name and the executing assembly's version. Only a Yes
                // answer restarts the app.
                if (MessageBox.Show(FMRTE_version + Assembly.GetExecutingAssembly().GetName().Version.ToString() + getString("CM_FM_not_supported") + Environment.NewLine + getString("OpenNewVersion"), getString("ErrorWithRead2"), MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes)
                {
                    this.Hide();

                    // A command line that starts with a quoted executable path, e.g.
                    // "\"C:\app\x.exe\" -a", gives C:\app\x.exe; without a leading quote the first
                    // argument is the path.
                    string ruta = System.Environment.CommandLine.StartsWith("\"") ? System.Environment.CommandLine.Substring(1, System.Environment.CommandLine.IndexOf('\"', 1) - 1) : System.Environment.GetCommandLineArgs()[0];
                    // The runas verb asks the shell to start the same executable elevated. Closing
                    // this window and shutting down the application afterwards leaves only the new
                    // instance.
                    var psi = new ProcessStartInfo();
                    psi.Verb = "runas";
                    psi.FileName = ruta;
                    System.Diagnostics.Process.Start(psi);
                    this.Close();
                    System.Windows.Application.Current.Shutdown();
                }
            }
        }

        public void GameNotDetected()
        {

        }

        public void UnsupportedGameVersion()
        {

        }

        private void updateTopDate()
        {
        }

        /// <summary>
        /// Sets the save-game label: empty with no game, a loading text while the data context is
        /// busy, and otherwise the save-game ID followed by the player, staff, club and league
        /// counts. It touches a UI element, so callers on other threads go through the Dispatcher.
        /// Any exception is swallowed and leaves the previous text.
        /// </summary>
        private void updateSaveGameStats()
        {
            try
            {
                updateTopDate();
                if (!gameLoaded)
                {
                    lblSaveGameInfo.Content = string.Empty;
                }
                else if (fmDataContext.IsBusy)
                {
                    lblSaveGameInfo.Content = "Loading data...";
                }
                else
                {
                    lblSaveGameInfo.Content =
                    string.Concat(
                                getString("Save: "),
                                Global.CurrentSaveGame,
                                getString("   |   Players: "),
                                fmDataContext.Players.Count,
                                getString("   |   Staffs: "),
                                fmDataContext.Staff.Count,
                                getString("   |   Teams: "),
                                fmDataContext.Clubs.Count,
                                getString("   |   Competitions: "),
                                fmDataContext.Leagues.Count
                                );
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Background watcher for a game read from outside the app process. It updates the label
        /// once and then, while gameLoaded holds, checks the save game every five seconds. Once two
        /// minutes have passed since the last refresh, it also clears cached objects and updates
        /// the label again.
        /// </summary>
        private void worker_dataUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // With INTERNAL memory access the worker ends at once, so no polling or automatic
                // closing happens for that source.
                if (fmDataContext.MemoryAccessSource == FMProcessType.INTERNAL)
                    return; //if loaded internally, stop the do work

                int localSaveGameID = 0;
                DateTime lastRefresh = DateTime.Now;

                // The ID is captured once, so each later check compares the game against the save
                // that was current when the worker started.
                localSaveGameID = CurrentSaveGameID;
                lastRefresh = DateTime.Now;
                // Dispatcher.Invoke runs the label update on the UI thread and blocks this worker
                // until it finishes.
                Dispatcher.Invoke(new BasicDelegate(updateSaveGameStats));

                while (gameLoaded)
                {
                    try
                    {
                        // Minutes is the minutes part of the elapsed time. With five-second sleeps
                        // it reaches 2 about two minutes after lastRefresh.
                        if (DateTime.Now.Subtract(lastRefresh).Minutes >= 2)
                        {
                            lastRefresh = DateTime.Now;
                            fmDataContext.CleanAllCachedObjects(false);
                            Dispatcher.Invoke(new BasicDelegate(updateSaveGameStats));
                        }
                    }
                    catch { }

                    // The check is not silent, so a changed or lost save game also closes the
                    // session and can post a warning. The loop then ends after gameLoaded is
                    // cleared.
                    if (!CheckIfHasValidSaveGame(localSaveGameID, silent: false))
                    {
                        this.gameLoaded = false;
                        return;
                    }
                    else
                    {
                        // The five-second sleep sets both the polling rate and the longest delay
                        // before a cleared gameLoaded stops this loop.
                        Thread.Sleep(5000);
                    }
                }

            }
            catch (Exception ex)
            {
                // BeginInvoke posts the error box to the UI thread without blocking, so the log is
                // written at once on this thread.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(
               System.Windows.Threading.DispatcherPriority.Normal,
               new System.Windows.Threading.DispatcherOperationCallback(delegate
               {
                   System.Windows.MessageBox.Show(getString("Watch_DataUpdate"),
                       getString("Watch_DataUpdate2"),
                       MessageBoxButton.OK, MessageBoxImage.Error);
                   return null;
               }), null);

                createErrorLog(ex, "Error in Watch_DataUpdate thread");
            }
        }

        /// <summary>
        /// Static check that needs no window instance. INTERNAL access counts as valid at once.
        /// Otherwise, a missing or exited game process closes the session, stops all workers and
        /// throws, so the method returns true or throws and never returns false.
        /// </summary>
        public static bool CheckValidSaveGame()
        {
            if (fmDataContext.MemoryAccessSource == FMProcessType.INTERNAL) { return true; }
            if (ProcessManager.FMProcess == null || ProcessManager.FMProcess.Process == null || ProcessManager.FMProcess.Process.HasExited)
            {
                FMDataContext.State = SessionState.Closed; mainFrm.GetInstance().stopAllWorkersAndThreads();
                throw new FMRTE_Exception(getString("ErrorWithRead"));
            }
            return true;
        }
        /// <summary>
        /// Returns true when no game is loaded, and otherwise only when Global.CurrentSaveGame
        /// still equals saveGameID. It also stores the current save-game ID in CurrentSaveGameID.
        /// silent only holds back the closing and the warning on a changed or unread save; the
        /// result stays the same.
        /// </summary>
        internal bool CheckIfHasValidSaveGame(int saveGameID, bool silent = false)
        {
            if (!gameLoaded)
            {
                return true;
            }

            //memory access based on dll file or memory access external (via FMRTE)
            if (fmDataContext.MemoryAccessSource == FMProcessType.EXTERNAL_DLL && (ProcessManager.FMProcess == null || ProcessManager.FMProcess.Process == null || ProcessManager.FMProcess.Process.HasExited))
            {
                FMDataContext.State = SessionState.Closed;
                stopAllWorkersAndThreads();
                this.gameLoaded = false;

                return false;
            }
            else
            {
                // An ID of 0 or -1 means the first read failed, so nothing can be compared and the
                // result is false with no side effects.
                if (saveGameID == 0 || saveGameID == -1)//failed to read data
                {
                    return false;
                }
                if (Global.CurrentSaveGame == saveGameID)//is still same savegame
                {
                    return true;
                }

                // Example: the watcher holds 10 and the game now reports 12. CurrentSaveGameID
                // becomes 12, the branch below closes the session and warns, and the result is
                // false. If the game reports 0, the code falls through to the read-failure branch
                // instead.
                CurrentSaveGameID = Global.CurrentSaveGame;
                if (CurrentSaveGameID != 0)
                {
                    if (!silent)
                    {
                        FMDataContext.State = SessionState.Closed;
                        if (FMRTESettings.Config.DebugMode)    // debug mode
                            createDiagnosticsLog(new StringBuilder("Save was automatically closed (First savegame: " + CurrentSaveGameID + " |  Second Savegame: " + Global.CurrentSaveGame + ")"));
                        stopAllWorkersAndThreads();
                        this.gameLoaded = false;

                        // The warning is posted with BeginInvoke because this can run on the
                        // watcher thread. The posted callback stops workers and closes the session
                        // again on the UI thread before showing the dialog.
                        System.Windows.Application.Current.Dispatcher.BeginInvoke(
                        System.Windows.Threading.DispatcherPriority.Normal,
                        new System.Windows.Threading.DispatcherOperationCallback(delegate
                        {
                            mainFrm.GetInstance().stopAllWorkersAndThreads();
                            FMDataContext.State = SessionState.Closed;

                            wndShowWarning wndWarning = new wndShowWarning();
                            wndWarning.SetTitle = getString("ChangedSave1");
                            wndWarning.SetText = getString("ChangedSave2");
                            wndWarning.Height = 200;
                            wndWarning.SetOKButtonText = getString("OK");
                            wndWarning.EnableCancelButton = false;
                            wndWarning.EnableCheckBox = false;
                            wndWarning.ShowDialog();
                            wndWarning = null;

                            return null;
                        }), null);
                    }
                    return false;
                }

                //failed to read data again
                if (!silent)
                {
                    FMDataContext.State = SessionState.Closed;
                    stopAllWorkersAndThreads();
                    this.gameLoaded = false;

                    System.Windows.Application.Current.Dispatcher.BeginInvoke(
                    System.Windows.Threading.DispatcherPriority.Normal,
                    new System.Windows.Threading.DispatcherOperationCallback(delegate
                    {
                        wndShowWarning wndWarning = new wndShowWarning();
                        wndWarning.SetTitle = getString("ChangedSave1");
                        wndWarning.SetText = getString("ChangedSave2");
                        wndWarning.Height = 200;
                        wndWarning.SetOKButtonText = getString("OK");
                        wndWarning.EnableCancelButton = false;
                        wndWarning.EnableCheckBox = false;
                        wndWarning.ShowDialog();
                        wndWarning = null;

                        return null;
                    }), null);
                }
                return false;
            }
        }



        /// <summary>
        /// Starts a fresh load: the old session is closed and its workers stopped before a new
        /// FMDataContext replaces the old one, so no worker keeps using the old context.
        /// </summary>
        internal void btnLoadGame_Click(object sender, RoutedEventArgs e)
        {
            //reset all the objects
            // gameLoaded is cleared first so the watcher loop stops before the session and workers
            // are torn down.
            this.gameLoaded = false;
            this.resetUI(); // if no game is loaded then reset the UI
            FMDataContext.State = SessionState.Closed;
            this.stopAllWorkersAndThreads();
            fmDataContext = new FMDataContext();

            // A progress window is attached only when the new context has none.
            if (fmDataContext.progressBar == null)
                fmDataContext.progressBar = new wndProgressBar(fmDataContext, false);

            //Load game
            fmDataContext.LoadFM_Game(FMProcessType.EXTERNAL_DLL, file_path: string.Empty, supportedGame: null);

            // GameWasLoaded runs right after LoadFM_Game returns and acts on whatever
            // GetLoadResult reports at that moment.
            GameWasLoaded();
        }
    }

}
