/*
 * Shows a dialog for unhandled exceptions and logs them, prepares the window at startup, and saves
 * settings when the window is closed or Exit is chosen. At load, two background workers start. One
 * runs the activation and support-prompt checks. The other runs an update check when the last one
 * is old enough. Work from both is sent back to the UI thread through the application dispatcher.
 * Favourites are loaded once and turned into four category menus whose items open the matching
 * game object in a tab. Any category with no entries is hidden.
 */
using GarsaNia.Managers;
using FMRTE_Framework.Exceptions;
using FMRTE_Framework.GameObjects;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;

namespace Dialogs
{
    internal sealed partial class MainWindow3 : Window, IBadgeHost, ILocalizable, IComponentConnector
    {
        /// <summary>
        /// Chooses the dialog by exception type, most specific first, and then always logs the
        /// exception, whichever branch ran. The FMRTE_Exception branch shows its ExceptionType as
        /// the heading and its Message as the body.
        /// </summary>
        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Dispatcher uiDispatcher = Application.Current.Dispatcher;
            if (!uiDispatcher.CheckAccess())
            {
                // Dialogs must be created on the UI thread, so the whole report runs there.
                uiDispatcher.Invoke(new Action(() => OnUnhandledException(sender, e)));
                return;
            }

            Exception ex = (Exception)e.ExceptionObject;

            // Check what kind of exception is thrown
            if (ex is FMRTE_Exception)
            {
                FMRTE_Exception fmrteException = (FMRTE_Exception)ex;
                OptionDialog exceptionWindow = new OptionDialog();
                exceptionWindow.SetMessage(fmrteException.ExceptionType.ToString());
                exceptionWindow.SetInputText(fmrteException.Message);
                exceptionWindow.Height = 420;
                exceptionWindow.SetConfirmText(ResourceStrings.Get(251882119));
                exceptionWindow.SetDismissVisible(false);
                exceptionWindow.SetOptionVisible(false);
                exceptionWindow.ShowDialog();
                exceptionWindow = null;
            }
            else if (ex is DetailedException)
            {
                // The body is built from resource strings around the game version reported by the
                // DetailedException, so only the version part varies between reports.
                OptionDialog exceptionWindow = new OptionDialog();
                exceptionWindow.SetMessage(ResourceStrings.Get(251857724));
                exceptionWindow.SetInputText(ResourceStrings.Get(251857691)
                    + ((DetailedException)ex).GetFMVersion() + ResourceStrings.Get(251857909) +
                    Environment.NewLine + Environment.NewLine +
                    ResourceStrings.Get(251857880) + Environment.NewLine + Environment.NewLine + ResourceStrings.Get(251857486) + Environment.NewLine + Environment.NewLine + ResourceStrings.Get(251857579));
                exceptionWindow.Height = 320;
                exceptionWindow.SetConfirmText(ResourceStrings.Get(251882119));
                exceptionWindow.SetDismissVisible(false);
                exceptionWindow.SetOptionVisible(false);
                exceptionWindow.ShowDialog();
                exceptionWindow = null;
            }
            else
            {
                // Any other exception gets a plain error box with its Message appended to a fixed
                // prefix.
                MessageBox.Show(ResourceStrings.Get(251917031) + ex.Message, ResourceStrings.Get(251875211), MessageBoxButton.OK, MessageBoxImage.Hand);
            }

            LogError(ex);
        }

        /// <summary>
        /// Unlike the dispatcher handlers, no Handled flag is set here; the exception is only
        /// reported and logged.
        /// </summary>
        private static void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Handle exception
            Exception ex = e.Exception;
            ReportException(ex);
        }

        private static void OnDispatcherException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Marking the exception handled stops WPF from ending the application after this
            // handler returns.
            e.Handled = true;

            // Get exception
            Exception ex = e.Exception;

            // Handle exception
            ReportException(ex);
        }

        /// <summary>
        /// BeginInvoke only queues ShowError on the UI dispatcher and returns at once. Because of
        /// that, LogError normally runs before the dialog appears, and the method can be called
        /// from any thread.
        /// </summary>
        private static void ReportException(Exception ex)
        {
            ExceptionDisplayHandler handler = new ExceptionDisplayHandler();
            handler.CapturedError = ex;
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(handler.ShowError), null);
            LogError(handler.CapturedError);
        }

        private void OnDispatcherUnhandled(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            // Same behaviour as OnDispatcherException, kept as an instance handler.
            e.Handled = true;
            ReportException(e.Exception);
        }

        private void OnStartup(object sender, EventArgs e)
        {
            try
            {
                // Element zero of the returned array is the executable path, so that path is also
                // scanned. Contains matches a substring anywhere in an argument.
                string[] arguments = Environment.GetCommandLineArgs();

                foreach (string argument in arguments)
                {
                    if (argument.Contains(ResourceStrings.Get(251916617)))
                    {
                        this.useTransparency = false;
                    }
                }

                if (useTransparency == false)
                {
                    // WPF only accepts a change to AllowsTransparency before the window is shown,
                    // which is why this runs in the startup handler.
                    AllowsTransparency = false;
                }

                // Load Configuration
                Config2.UserSettings.Load();

                ApplySkin(true);

                LoadSearchSettings();

                ClientStartup.Initialize();

                InitializeUi();
            }
            catch (Exception ex)
            {
                // Startup failures are logged and shown, but the window still continues to load.
                LogError(ex);
                MessageBox.Show(ex.Message, ResourceStrings.Get(251916639), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Settings are read again here, although OnStartup has already loaded them.
                Config2.UserSettings.Load();

                // The licensing object is stored as the navigation source before the activation
                // window is attached to it. RunStartupChecks later calls GetNavigation, so this
                // must run before the worker starts.
                SetNavigation(Licensing.GetCurrent());
                GetNavigation().AttachWindow(new ActivationWindow());

                ScaleSlider.Value = Config2.UserSettings.InterfaceScale;

                InfoLabel.Content = string.Empty;
                DetailLabel.Content = string.Empty;
                CountLabel.Content = string.Empty;

                ResultsLabel.Content = ResourceStrings.Get(251868938) + Assembly.GetExecutingAssembly().GetName().Version.ToString();
                AppVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString() ?? string.Empty;

                LoadLanguageResources();

                // Builds the title from Major, Minor, Build and Revision in that order, each part
                // separated by a resource string.
                Title = ResourceStrings.Get(251916544) + Assembly.GetExecutingAssembly().GetName().Version.Major + ResourceStrings.Get(251871723) + Assembly.GetExecutingAssembly().GetName().Version.Minor + ResourceStrings.Get(251871723) + Assembly.GetExecutingAssembly().GetName().Version.Build + ResourceStrings.Get(251916571) + Assembly.GetExecutingAssembly().GetName().Version.Revision + ResourceStrings.Get(251879404);

                ResultsLabel.Content = string.Concat(ResultsLabel.Content, getString(ResourceStrings.Get(251916783)), GetSkinFolder());

                resetUI();

                // Runs RunStartupChecks on a thread-pool thread, so any dialog it opens has to be
                // dispatched back to the UI thread.
                this.SaveWorker = new BackgroundWorker();
                SaveWorker.DoWork += new DoWorkEventHandler(RunStartupChecks);
                SaveWorker.RunWorkerAsync();

                this.KitLoadWorker = new BackgroundWorker();
                this.KitLoadWorker.DoWork += new DoWorkEventHandler((s, args) =>
                {
                    DateTime now = DateTime.Now;
                    TimeSpan timeDiff = now.Subtract(Config2.UserSettings.LastTimeCheckedVersion);
                    // TimeSpan.Days counts whole days only. For example, 47 hours since the last
                    // check gives Days = 1 and skips the check, while 48 hours gives 2 and runs
                    // it.
                    if (timeDiff.Days >= 2)
                    {
                        UpdateService.CheckForUpdates(false, null);
                    }
                });
                this.KitLoadWorker.RunWorkerAsync();

                // Init favorites
                this.Favorites = FavoritesManager.Load();
                this.Favorites.LoadComplete(this);
            }
            catch (Exception ex)
            {
                LogError(ex);
                // The message includes InnerException, which is empty when there is no inner
                // exception.
                MessageBox.Show(ex.Message + ResourceStrings.Get(251916758) + ex.InnerException);
            }
        }

        private void OnExitClicked(object sender, RoutedEventArgs e)
        {
            // Unlike OnClosing, this handler does not store the ScaleSlider value before saving.
            this.SaveSearchSettings();
            Config2.UserSettings.Save();
            Application.Current.Shutdown();
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            // The scale is copied into the settings before Save so that it is written to disk
            // along with them.
            Config2.UserSettings.InterfaceScale = this.ScaleSlider.Value;
            this.SaveSearchSettings();
            Config2.UserSettings.Save();
            this.CancelAllWorkers();
        }

        #region "initializer"

        /// <summary>
        /// Runs on the background worker. Failures are only logged, never shown, so a failed check
        /// just skips the prompts.
        /// </summary>
        private void RunStartupChecks(object sender, DoWorkEventArgs e)
        {
            try
            {
                string asyncResult = string.Empty;

                bool showDonation = false;

                bool isActivated;
                // A non-null result counts as activated. Otherwise the out string is compared with
                // a fixed resource string, and a match also counts as activated.
                if (GetNavigation().TryGetCurrentInfo(true, out asyncResult) != null)
                {
                    isActivated = true;
                }
                else
                {
                    isActivated = asyncResult.Equals(ResourceStrings.Get(251877171));
                }

                if (isActivated == false)
                {
                    showDonation = true;
                }

                // The prompt appears only for a session that is not activated, and only while the
                // user has not turned it off.
                if (showDonation == true && Config2.UserSettings.ShowDonationMessage == true)
                {
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                        new DispatcherOperationCallback(delegate
                        {
                            OptionDialog don = new OptionDialog();
                            don.SetInputText(ResourceStrings.Get(251912002) + Environment.NewLine + ResourceStrings.Get(251912178) + Environment.NewLine + Environment.NewLine + ResourceStrings.Get(251912107) + Environment.NewLine + ResourceStrings.Get(251912090) + Environment.NewLine + Environment.NewLine + ResourceStrings.Get(251911802));
                            don.SetOptionText(ResourceStrings.Get(251911859));
                            don.Height = 400;
                            don.SetConfirmText(ResourceStrings.Get(251911823));
                            don.SetDismissText(ResourceStrings.Get(251917426));
                            // ShowDialog returns true only when the confirm button is pressed, and
                            // only then is the resource-string target started with Process.Start.
                            if (don.ShowDialog() == true)
                            {
                                Process.Start(ResourceStrings.Get(251914821));
                            }
                            // A checked option box turns the prompt off for later sessions. The
                            // setting is saved straight away so the choice persists even if the
                            // app later closes abnormally.
                            Config2.UserSettings.ShowDonationMessage = !don.IsOptionChecked();
                            Config2.UserSettings.Save();
                            don = null;

                            return null;
                        }), null);
                }

                if (Config2.UserSettings.ShowUpdateWarning == true)
                {
                    Dispatcher dispatcher = Application.Current.Dispatcher;
                    // The callback is created on first use and then reused.
                    if (RefreshCallback == null)
                    {
                        RefreshCallback = new DispatcherOperationCallback(ShowUpdateNotice);
                    }
                    dispatcher.BeginInvoke(DispatcherPriority.Normal, RefreshCallback, null);
                }
            }
            catch (Exception ex)
            {
                Logger.createErrorLog(ex);
            }
        }

        /// <summary>
        /// Passes this window and the two flags to a script loaded from resources. The call uses a
        /// fixed key string, and the result is cast to bool. If the script returns something that
        /// is not a bool, the cast throws.
        /// </summary>
        private bool InvokeSecureCall(bool first, bool second)
        {
            ScriptRunner runner = ResourceLoader.GetScriptRunner();
            Stream script = ResourceLoader.GetScriptStream();
            string key = "a4oY7kND$k";
            object[] arguments = new object[3];
            arguments[0] = this;
            arguments[1] = first;
            arguments[2] = second;
            return (bool)runner.Invoke(script, key, arguments, null, null);
        }

        /// <summary>
        /// Returns the licensing validity check, called with both of its flags set to true.
        /// </summary>
        private bool IsSessionReady()
        {
            if (Licensing.GetCurrent().IsValid(true, true))
            {
                return true;
            }

            return false;
        }

        private void OnIdle()
        {
        }

        /// <summary>
        /// Collapses all four favourite menus first and then shows only those that have child
        /// items. This way a category emptied since the last rebuild does not stay visible.
        /// </summary>
        private void HideEmptyMenus()
        {
            try
            {
                PlayerFavoritesMenu.Visibility = Visibility.Collapsed;
                HideMenuItem.Visibility = Visibility.Collapsed;
                ClubFavoritesMenu.Visibility = Visibility.Collapsed;
                CloseMenuItem.Visibility = Visibility.Collapsed;

                // With one player favourite, isFavSet becomes true and the player menu is shown;
                // with none, it stays collapsed.
                bool isFavSet = false;

                if (PlayerFavoritesMenu != null && PlayerFavoritesMenu.Items.Count > 0)
                {
                    isFavSet = true;
                }

                if (isFavSet == true)
                {
                    PlayerFavoritesMenu.Visibility = Visibility.Visible;
                }

                if (HideMenuItem != null && HideMenuItem.Items.Count > 0)
                {
                    HideMenuItem.Visibility = Visibility.Visible;
                }

                if (ClubFavoritesMenu != null && ClubFavoritesMenu.Items.Count > 0)
                {
                    ClubFavoritesMenu.Visibility = Visibility.Visible;
                }

                if (CloseMenuItem != null && CloseMenuItem.Items.Count > 0)
                {
                    CloseMenuItem.Visibility = Visibility.Visible;
                }
            }
            catch (Exception ex)
            {
                Logger.createErrorLog(ex);
            }
        }

        /// <summary>
        /// Rebuilds the menus before saving so they match the favourites being written. Rebuild
        /// errors are logged inside it, so Save still runs.
        /// </summary>
        public void SaveFavorites()
        {
            this.RebuildFavoritesMenus();
            Favorites.Save();
        }

        /// <summary>
        /// Fills the four category submenus from the favourites of the current save. Each submenu
        /// is cleared and reused if it exists, or created and appended to FavoritesMenu.
        /// HideEmptyMenus runs in the finally block, so menu visibility is updated even after a
        /// failure.
        /// </summary>
        private void RebuildFavoritesMenus()
        {
            try
            {
                {
                    // Favourites are loaded lazily when the rebuild runs before OnLoaded has set
                    // them.
                    if (this.Favorites == null)
                    {
                        this.Favorites = FavoritesManager.Load();
                        this.Favorites.LoadComplete(this);
                    }

                    // If this returns null, the first access to save.Items throws. The error is
                    // logged, and the submenus stay cleared, hidden by HideEmptyMenus.
                    FavoritesSaveGame save = this.Favorites.GetCurrentSaveFavorites();

                    if (this.PlayerFavoritesMenu != null)
                    {
                        this.PlayerFavoritesMenu.Items.Clear();
                    }
                    else
                    {
                        this.PlayerFavoritesMenu = new MenuItem();
                        this.FavoritesMenu.Items.Add(this.PlayerFavoritesMenu);
                    }

                    if (this.HideMenuItem != null)
                    {
                        this.HideMenuItem.Items.Clear();
                    }
                    else
                    {
                        this.HideMenuItem = new MenuItem();
                        this.FavoritesMenu.Items.Add(this.HideMenuItem);
                    }

                    if (this.ClubFavoritesMenu != null)
                    {
                        this.ClubFavoritesMenu.Items.Clear();
                    }
                    else
                    {
                        this.ClubFavoritesMenu = new MenuItem();
                        this.FavoritesMenu.Items.Add(this.ClubFavoritesMenu);
                    }

                    if (this.CloseMenuItem != null)
                    {
                        this.CloseMenuItem.Items.Clear();
                    }
                    else
                    {
                        this.CloseMenuItem = new MenuItem();
                        this.FavoritesMenu.Items.Add(this.CloseMenuItem);
                    }

                    this.PlayerFavoritesMenu.Foreground = AccentBrush2;
                    this.PlayerFavoritesMenu.Header = ResourceStrings.Get(251916767);

                    // The predicate is created once and cached in a field for later rebuilds.
                    // Entries that match IsTeamFavorite fill the player submenu, and clicking one
                    // searches GameContext.Players.
                    if (FavoriteByClub == null)
                    {
                        FavoriteByClub = new Predicate<FavoriteItem>(IsTeamFavorite);
                    }

                    foreach (FavoriteItem item in save.Items.FindAll(FavoriteByClub))
                    {
                        MenuItem menuItem = new MenuItem();
                        menuItem.Foreground = AccentBrush2;
                        menuItem.Header = item.Name;
                        // The ID is stored in Tag, and the click handler reads it back from the
                        // clicked MenuItem instead of from the loop variable. The unboxing cast to
                        // int expects item.ID to be an int.
                        menuItem.Tag = item.ID;
                        menuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(delegate (object sender, RoutedEventArgs args)
                        {
                            int id = (int)((MenuItem)args.Source).Tag;
                            Player p = GameContext.Players.Find(delegate (Player p1)
                            {
                                return p1.ID == id;
                            });

                            // Find returns null when no player has that ID, for example an ID that
                            // no longer exists in the loaded game. In that case no tab opens.
                            if (p != null)
                            {
                                this.ShowObjectTab(p, true, string.Empty);
                            }
                        }));

                        this.PlayerFavoritesMenu.Items.Add(menuItem);
                    }

                    this.HideMenuItem.Foreground = AccentBrush2;
                    this.HideMenuItem.Header = ResourceStrings.Get(251880568);

                    // Selects entries whose Type equals a fixed resource string, ignoring case
                    // under the invariant culture; this submenu holds staff.
                    foreach (FavoriteItem item in save.Items.FindAll((FavoriteItem favorite) => string.Equals(favorite.Type, ResourceStrings.Get(251909001), StringComparison.InvariantCultureIgnoreCase)))
                    {
                        MenuItem menuItem = new MenuItem();
                        menuItem.Foreground = AccentBrush2;
                        menuItem.Header = item.Name;
                        menuItem.Tag = item.ID;
                        menuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(delegate (object sender, RoutedEventArgs args)
                        {
                            int id = (int)((MenuItem)args.Source).Tag;
                            Staff s = GameContext.Staffs.Find(delegate (Staff p1)
                            {
                                return p1.ID == id;
                            });

                            // When no staff member has the ID, the search falls back to
                            // GameContext.Newgenstaffs, so newly generated staff also open.
                            if (s == null)
                            {
                                s = GameContext.Newgenstaffs.Find(delegate (Staff p1)
                                {
                                    return p1.ID == id;
                                });
                            }

                            if (s != null)
                            {
                                this.ShowObjectTab(s, true, string.Empty);
                            }
                        }));

                        this.HideMenuItem.Items.Add(menuItem);
                    }

                    this.ClubFavoritesMenu.Foreground = AccentBrush2;
                    this.ClubFavoritesMenu.Header = ResourceStrings.Get(251869594);

                    // Selects entries whose Type equals a second resource string,
                    // case-insensitively; clicking one searches GameContext.Clubs.
                    foreach (FavoriteItem item in save.Items.FindAll((FavoriteItem favorite) => string.Equals(favorite.Type, ResourceStrings.Get(251909013), StringComparison.InvariantCultureIgnoreCase)))
                    {
                        MenuItem menuItem = new MenuItem();
                        menuItem.Foreground = AccentBrush2;
                        menuItem.Header = item.Name;
                        menuItem.Tag = item.ID;
                        menuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(delegate (object sender, RoutedEventArgs args)
                        {
                            int id = (int)((MenuItem)args.Source).Tag;
                            Club c = GameContext.Clubs.Find(delegate (Club c1)
                            {
                                return c1.ID == id;
                            });

                            if (c != null)
                            {
                                this.ShowObjectTab(c, true, string.Empty);
                            }
                        }));

                        this.ClubFavoritesMenu.Items.Add(menuItem);
                    }

                    this.CloseMenuItem.Foreground = AccentBrush2;
                    this.CloseMenuItem.Header = ResourceStrings.Get(251872549);

                    // Cached the same way as FavoriteByClub. Entries that match IsPlayerFavorite
                    // fill this submenu, and clicking one searches GameContext.Nations.
                    if (FavoriteByTeam == null)
                    {
                        FavoriteByTeam = new Predicate<FavoriteItem>(IsPlayerFavorite);
                    }

                    foreach (FavoriteItem item in save.Items.FindAll(FavoriteByTeam))
                    {
                        MenuItem menuItem = new MenuItem();
                        menuItem.Foreground = AccentBrush2;
                        menuItem.Header = item.Name;
                        menuItem.Tag = item.ID;
                        menuItem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(delegate (object sender, RoutedEventArgs args)
                        {
                            int id = (int)((MenuItem)args.Source).Tag;
                            Nation c = GameContext.Nations.Find(delegate (Nation c1)
                            {
                                return c1.ID == id;
                            });

                            if (c != null)
                            {
                                this.ShowObjectTab(c, true, string.Empty);
                            }
                        }));

                        this.CloseMenuItem.Items.Add(menuItem);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.createErrorLog(ex);
            }
            finally
            {
                // Runs after both a normal rebuild and a failed one, so the visibility of each
                // submenu always matches the items it actually holds.
                HideEmptyMenus();
            }
        }

        #endregion "initializer"
    }
}
