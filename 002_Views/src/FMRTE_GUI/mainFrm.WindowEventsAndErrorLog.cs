/*
 * Handles the main window's keyboard shortcuts, its startup and shutdown events, error and
 * diagnostics logging, and the handlers for unhandled exceptions. Errors take one path: a handler
 * or caller shows a dialog, which is usually queued on the UI dispatcher, and then calls
 * createErrorLog, which appends an entry to logs.txt in the application folder. Window_Initialized
 * and Window_Loaded run in that order. They load settings, skin and presets, set up the licence
 * manager and start two background workers. The workers post their dialogs back to the UI thread.
 * Window_Closing and Window_Unloaded save settings, and Unloaded also shuts the application down.
 */
using FMRTE_Framework.CheckForUpdates;
using FMRTE_Framework.Helpers;
using FMRTE_Framework.DataManagment;
using LicenseManager = GarsaNia.LicenseManager.LicenseManager;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using Microsoft.Licensing;

using FMRTE_GUI.Pages;
using FMRTE_GUI.windows;
using FMRTE_Framework.Settings;
using FMRTE_Framework.Exceptions;
using FMRTE_Framework.GameObjects;


namespace FMRTE_GUI {
    /// <summary>
    /// Interação lógica para mainFrm.xaml
    /// </summary>
    internal partial class mainFrm : Window {


        //keyboard shortcuts
        private void Window_PreviewKeyDown(Object sender, KeyEventArgs e) {
            // Keys are read from the current keyboard state, not from e.Key, and e.Handled is
            // never set, so every shortcut still reaches the focused control. Ctrl+Tab leaves
            // early so tab switching is not caught by a later Ctrl branch.
            if ( (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.Tab))
                return;

            // Ctrl+F4 is tested before plain F4. If the order were swapped, Ctrl+F4 would load a
            // game instead of closing the current tab.
            if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.F4)) {
                if (mainTabControl.SelectedItem != null) {
                    mainTabControl.Items.Remove(mainTabControl.SelectedItem);
                    // Called after a tab is removed so the search state follows whichever tab is
                    // now selected.
                    detectCurrentSearchTab();
                }
            } else if (Keyboard.IsKeyDown(Key.F4))
                btnLoadGame_Click(this, null);
            else if (Keyboard.IsKeyDown(Key.F3))
                txtSearch.Focus();
            else if (Keyboard.IsKeyDown(Key.F2)) {
                // F2 clears every tab, drops the search loader and reopens only the About tab.
                mainTabControl.Items.Clear();
                searchLoader = null;
                addAboutTab(null);
            } else if ((Keyboard.IsKeyDown(Key.F5)) || ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.R)))
                btnRefresh_Click(null, null);
            else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.S))
                btnSave_Click(this, null);
            else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.F))
                btnFilter_Click(this, null);
            else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.M))
                btnMassEdit_Click(this, null);
            else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)) && Keyboard.IsKeyDown(Key.W))
                resetUI();
            else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.D1) && (ObjectManager.Gamers.Count >= 1)) {
                // Ctrl+1 to Ctrl+5 each open the club of the Nth gamer's contract. With two
                // gamers, Ctrl+3 fails the Count check and does nothing. Ctrl+1 with a gamer who
                // has no contract also does nothing.
                if (ObjectManager.Gamers != null) {
                    Gamer cacheObj = ObjectManager.Gamers[0];
                    if ((cacheObj != null) && cacheObj.HasContract)
                        genericAddTabItem(cacheObj.Contract.Club, true);
                }
            } else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.D2) && (ObjectManager.Gamers.Count >= 2)) {
                if (ObjectManager.Gamers != null) {
                    Gamer cacheObj = ObjectManager.Gamers[1];
                    if ((cacheObj != null) && cacheObj.HasContract)
                        genericAddTabItem(cacheObj.Contract.Club, true);
                }
            } else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.D3) && (ObjectManager.Gamers.Count >= 3)) {
                if (ObjectManager.Gamers != null) {
                    Gamer cacheObj = ObjectManager.Gamers[2];
                    if ((cacheObj != null) && cacheObj.HasContract)
                        genericAddTabItem(cacheObj.Contract.Club, true);
                }
            } else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.D4) && (ObjectManager.Gamers.Count >= 4)) {
                if (ObjectManager.Gamers != null) {
                    Gamer cacheObj = ObjectManager.Gamers[3];
                    if ((cacheObj != null) && cacheObj.HasContract)
                        genericAddTabItem(cacheObj.Contract.Club, true);
                }
            } else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.D5) && (ObjectManager.Gamers.Count >= 5)) {
                if (ObjectManager.Gamers != null) {
                    Gamer cacheObj = ObjectManager.Gamers[4];
                    if ((cacheObj != null) && cacheObj.HasContract)
                        genericAddTabItem(cacheObj.Contract.Club, true);
                }
            }
        }

        /// <summary>
        /// Appends one entry to logs.txt in the application's base directory. FileMode.Append
        /// creates the file if it is missing. Any failure, whether in building the text or in
        /// writing it, is caught and shown in a message box and is never rethrown, so callers
        /// inside catch blocks cannot be interrupted by logging.
        /// </summary>
        public static void createErrorLog(Exception exp, string title) {
            try {
                string logPath = AppDomain.CurrentDomain.BaseDirectory + "logs.txt";
                StringBuilder sb = new StringBuilder();
                // The header lines are written whether or not a game is attached, so even early
                // startup errors record version, theme and OS.
                string fmrteVersion = getFMRTEVersion();
                sb.AppendLine("FMRTE Version:          " + fmrteVersion);
                sb.AppendLine("Current Theme:          " + CurrentThemePath);
                sb.AppendLine("OS version:             " + Environment.OSVersion.VersionString);
                sb.AppendLine("OS Service Pack:        " + Environment.OSVersion.ServicePack);

                // The configuration block is written only once a game process is attached. Errors
                // raised earlier still get the header and the exception lines.
                if (ProcessManager.FMProcess != null) {
                    sb.AppendLine("Configuration:");
                    // The labels swap with the mode. In WSM mode the loaded version text is logged
                    // as "DLL Version" and the process text as "FMRTE Version". Otherwise the
                    // loaded version text becomes "FMRTE Version" and the process text becomes
                    // "Database Version".
                    if (ProcessManager.FMProcess.isWSM) {
                        if (fmDataContext != null && Global.version != null)
                            sb.AppendLine("DLL Version:            " + Global.version.Description);
                        sb.AppendLine("FMRTE Version:          " + ProcessManager.FMProcess.VersionDescription);
                    } else {
                        if (fmDataContext != null && Global.version != null)
                            sb.AppendLine("FMRTE Version:          " + Global.version.Description);
                        sb.AppendLine("Database Version:       " + ProcessManager.FMProcess.VersionDescription);
                    }
                    sb.AppendLine("Today's date (in-game): " + Global.IngameDate);
                    sb.AppendLine("Current Saved game:     " + Global.CurrentSaveGame);
                    // GetListStats output is placed on its own lines under this label, after a
                    // line break.
                    sb.AppendLine("List Stats: " + Environment.NewLine + FMDataContext.GetListStats().ToString());
                    sb.AppendLine("-----------------------");
                }

                // An empty title skips the Location line. A null title still passes this test, and
                // that line is then written with nothing after the label.
                if (title != string.Empty)
                    sb.AppendLine("Location:           " + title);
                // For an FMRTE_Exception only its message is logged. Other exceptions also record
                // up to two levels of inner exceptions, plus type, source, stack trace, target
                // site, help link and data.
                if (exp is FMRTE_Exception)
                    sb.AppendLine("Exception Message: " + ((FMRTE_Exception)exp).Message);
                else {
                    sb.AppendLine("Exception Message: " + exp.Message);
                    if (exp.InnerException != null) {
                        sb.AppendLine("Inner Exception: " + exp.InnerException);
                        sb.AppendLine("Inner Exception Type: " + exp.InnerException.GetType());
                        sb.AppendLine("Inner Exception   Source: " + exp.InnerException.Source);
                        sb.AppendLine("Inner Exception Message: " + exp.InnerException.Message);
                        if (exp.InnerException.InnerException != null) {
                            sb.AppendLine("Inner Inner Exception: " + exp.InnerException.InnerException);
                            sb.AppendLine("Inner Inner Exception Type: " + exp.InnerException.InnerException.GetType());
                            sb.AppendLine("Inner Inner Exception   Source: " + exp.InnerException.InnerException.Source);
                            sb.AppendLine("Inner Inner Exception Message: " + exp.InnerException.InnerException.Message);
                        }
                    }

                    sb.AppendLine("Exception type     : " + exp.GetType());
                    sb.AppendLine("Exception source   : " + exp.Source);
                    sb.AppendLine("Callstack trace    : " + exp.StackTrace);
                    sb.AppendLine("Exception TargetSite: " + exp.TargetSite);
                    sb.AppendLine("Exception HelpLink: " + exp.HelpLink);
                    sb.AppendLine("Exception Data: " + exp.Data);
                }

                System.Globalization.CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
                // The thread culture is set to pt-PT while writing, so the short time and date on
                // the "At:" line use that culture's format on every machine.
                Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("pt-PT");
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("pt-PT");
                try {
                using (var fs = new FileStream(logPath, FileMode.Append)) {
                    using (var w = new StreamWriter(fs)) {
                        w.WriteLine("----------------------------------------------------");
                        w.WriteLine("New log");
                        w.WriteLine("----------------------------------------------------");
                        w.WriteLine(string.Empty);
                        w.WriteLine("At: " + DateTime.Now.ToShortTimeString() + " " + DateTime.Now.ToShortDateString());
                        w.WriteLine(string.Empty);
                        w.WriteLine(sb.ToString());
                        w.Close();
                        fs.Close();
                    }
                }
                } finally {
                    // This runs in finally, so the thread's culture is put back even when opening
                    // or writing the file throws.
                    Thread.CurrentThread.CurrentCulture = cultureInfo;
                    Thread.CurrentThread.CurrentUICulture = cultureInfo;
                }
            } catch (Exception ex) {
                MessageBox.Show("Error writing the log file: " + ex.Message);
            }
        }

        /// <summary>
        /// Same as the two-argument overload, but no Location line is written.
        /// </summary>
        public static void createErrorLog(Exception exp) {
            createErrorLog(exp, string.Empty);
        }

        private static string GetMD5HashFromFile(string fileName) {
            return String.Empty;
        }



        /// <summary>
        /// Writes a diagnostics entry: a short header with the build version from buildV, then a
        /// separator, then the caller's text. buildV is set in Window_Loaded. Like createErrorLog,
        /// it reports write failures in a message box instead of throwing.
        /// </summary>
        public static void createDiagnosticsLog(StringBuilder data) {
            try {
                string logPath = AppDomain.CurrentDomain.BaseDirectory + "logs.txt";
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("FMRTE Version:          " + buildV);
                sb.AppendLine("Current Theme:          " + CurrentThemePath);
                sb.AppendLine("OS version:             " + Environment.OSVersion.VersionString);
                sb.AppendLine("OS Service Pack:        " + Environment.OSVersion.ServicePack);
                // The label follows the same mode switch as createErrorLog. In WSM mode the
                // process version is logged as "FMRTE Version", otherwise as "Database Version".
                if (ProcessManager.FMProcess.isWSM)
                    sb.AppendLine("FMRTE Version:          " + ProcessManager.FMProcess.VersionDescription + "");
                else
                    sb.AppendLine("Database Version:       " + ProcessManager.FMProcess.VersionDescription + "");
                using (var fs = new FileStream(logPath, FileMode.Append)) {
                    using (var w = new StreamWriter(fs)) {
                        w.WriteLine("----------------------------------------------------");
                        w.WriteLine("New Diagnostics Log");
                        w.WriteLine("----------------------------------------------------");
                        w.WriteLine(string.Empty);
                        w.WriteLine("At: " + DateTime.Now.ToShortTimeString() + " " + DateTime.Now.ToShortDateString());
                        w.WriteLine(string.Empty);
                        w.WriteLine(sb.ToString());
                        w.WriteLine("-----------------------");
                        w.WriteLine(data.ToString());
                        w.Close();
                        fs.Close();
                    }
                }
            } catch (Exception ex) {
                MessageBox.Show("Error writing the diagnostics log: " + ex.Message);
            }
        }


        // The following methods are used to display and treat convenient error messages
        public static void displayErrorMessage(Exception exp, string msg, string title) {
            // The msg and title arguments must not be null, because Equals is called on them. An
            // empty msg falls back to the exception's message, and an empty title falls back to
            // "Error".
            string errorTitle = string.Empty;
            string errorMsg = string.Empty;

            if (!msg.Equals(string.Empty))
                errorMsg = msg;
            else
                errorMsg = exp.Message;

            if (!title.Equals(string.Empty))
                errorTitle = title;
            else
                errorTitle = "Error";

            // The dialog is queued on the UI dispatcher, so this method can be called from any
            // thread and returns at once. createErrorLog below then runs on the calling thread,
            // usually before the dialog appears.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(
                delegate {
                    wndShowWarning msg0 = new wndShowWarning();
                    // The window title is always "Warning". The chosen errorTitle appears only
                    // inside the body text.
                    msg0.SetTitle = "Warning";
                    msg0.SetText = "A critical error in the application occurred" +
                                                Environment.NewLine + Environment.NewLine +
                                                "Error Title: " + errorTitle +
                                                Environment.NewLine + Environment.NewLine +
                                                "Error Message: " + errorMsg +
                                                Environment.NewLine + Environment.NewLine +
                                                "Note: This application provides no warranties as to its properties, mainly over damage that may occur due to its usage." +
                                                Environment.NewLine + Environment.NewLine +
                                                "Send the report file to the author of FM RTE, with details you find relevant describing the error and what you were doing ";
                    msg0.Height = 320;
                    msg0.SetOKButtonText = "OK";
                    msg0.EnableCancelButton = false;
                    msg0.EnableCheckBox = false;
                    var result = msg0.ShowDialog();
                    msg0 = null;
                    return null;
                }), null);

            // The log is written without the title, so entries from this path have no Location
            // line.
            createErrorLog(exp);
        }

        /// <summary>
        /// The process-wide handler for unhandled exceptions. Unlike the other handlers, it shows
        /// its dialog synchronously on the UI thread and writes the log only after the user closes
        /// it.
        /// </summary>
        private static void CurrentDomain_UnhandledException(Object sender, UnhandledExceptionEventArgs e) {
            // Windows must be created on the UI thread, so the whole report runs there.
            if (!Application.Current.Dispatcher.CheckAccess()) {
                // Invoke blocks the faulting thread until the UI-thread call, and its dialog, have
                // finished. The return stops the report from running twice.
                Application.Current.Dispatcher.Invoke(new Action(() => CurrentDomain_UnhandledException(sender, e)));
                return;
            }
            Exception exp = (Exception)e.ExceptionObject;
            // An FMRTE_Exception gets the custom warning window, titled with its ExceptionType.
            // Any other exception gets a standard message box.
            if (exp is FMRTE_Exception) {
                FMRTE_Exception fmrteExp = (FMRTE_Exception)exp;
                wndShowWarning msg = new wndShowWarning();
                msg.SetTitle = fmrteExp.ExceptionType.ToString();
                msg.SetText = fmrteExp.Message;
                msg.Height = 420;
                msg.SetOKButtonText = "OK";
                msg.EnableCancelButton = false;
                msg.EnableCheckBox = false;
                var result = msg.ShowDialog();
                msg = null;
            } else
                MessageBox.Show("A unhandled exception has occurred. " + Environment.NewLine + exp.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);

            createErrorLog(exp);
        }

        /// <summary>
        /// Thread exceptions go through LogExp, which queues a dialog and writes the log.
        /// </summary>
        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e) {
            Exception exp = e.Exception;
            LogExp(exp);
        }

        private static void CurrentDispatcher_UnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e) {
            // Marking the exception handled keeps the dispatcher and the application running after
            // the dialog and log.
            e.Handled = true;
            Exception exp = e.Exception;
            LogExp(exp);
        }

        /// <summary>
        /// The message dialog is posted to the dispatcher so it opens on the UI thread whatever
        /// thread called. The log is written straight away on the calling thread.
        /// </summary>
        private static void LogExp(Exception exp) {
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(
                delegate {
                    wndShowWarning msg = new wndShowWarning();
                    msg.SetTitle = "Error";
                    msg.SetText = "A unhandled exception has occurred : " + Environment.NewLine + exp.Message;
                    msg.SetOKButtonText = "OK";
                    msg.EnableCancelButton = false;
                    msg.EnableCheckBox = false;
                    var result = msg.ShowDialog();
                    msg = null;
                    return null;
                }), null);
            createErrorLog(exp);
        }

        /// <summary>
        /// Same handling as CurrentDispatcher_UnhandledException: the exception is marked handled
        /// and then passed to LogExp.
        /// </summary>
        void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e) {
            e.Handled = true;
            LogExp(e.Exception);
        }

        private void Window_Initialized(object sender, EventArgs e) {
            // Check the startup arguments
            string[] cmdLine = Environment.GetCommandLineArgs();
            // Any argument that contains "/notrans" anywhere in it turns transparency off. The
            // program path itself is included in this list.
            foreach (string argument in cmdLine) {
                if (argument.Contains(@"/notrans")) {
                    useTransparency = false;
                }
            }
            if (!useTransparency) {
                // This is set here, before the window is shown, because WPF rejects changes to
                // AllowsTransparency once the window has been displayed.
                this.AllowsTransparency = false;
            }

            // Settings are loaded before the skin, search options, filters and presets that
            // follow.
            FMRTESettings.Config.Load();

            reloadSkin(true);

            loadSearchOptions();

            // The wonderkid generator's stored probabilities and attribute lists, which the
            // wonderkid pages show and the player page's generator draws with.
            FMRTE_Framework.WonderKid_Generator.WonderKidGenerator.init();

            FilterManager.Initialize();

            loadDefaultPresets();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) {
            try {
                // The settings are loaded again here, so values saved to the store between the two
                // events are read back.
                FMRTESettings.Config.Load();

                // licenseManager must be set before worker_StartupNotices starts below, because
                // that worker calls GetLicense on it.
                licenseManager = LicenseManager.getInstance();
                licenseManager.setGUI(new wndActivationWizzard());

                // The slider is set from the stored InterfaceScale. Window_Closing writes the
                // slider value back to that setting.
                this.uiScaleSlider.Value = FMRTESettings.Config.InterfaceScale;

                this.lblGameVersion.Content = string.Empty;
                this.lblSaveGameInfo.Content = string.Empty;
                this.statusLabel.Content = string.Empty;

                // Get the build version from the assembly
                this.lblBuild.Content = "FM RTE - " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                // The version is kept in buildV, which createDiagnosticsLog writes in its header.
                string buildVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                buildVersion = buildVersion != null ? buildVersion : string.Empty;
                buildV = buildVersion;

                // refresh the language labels on screen
                this.reloadLang();

                // The title is built before the skin suffix is appended to lblBuild, so the window
                // title shows the build but not the skin.
                this.Title = "FM Real Time Editor :: " + this.lblBuild.Content + " :: by Vintor";
                this.lblBuild.Content = this.lblBuild.Content + getString(" :: Skin: ") + CurrentThemePath;


                // Runs after the labels are cleared and the language is reloaded.
                this.resetUI();

                // Start checking for donations notices
                this.worker_StartupNotices = new BackgroundWorker();
                this.worker_StartupNotices.DoWork += new DoWorkEventHandler(worker_StartupNotices_DoWork);
                this.worker_StartupNotices.RunWorkerAsync();

                // Check if there is any update
                this.worker_FMRTEUpdate = new BackgroundWorker();
                this.worker_FMRTEUpdate.DoWork += new DoWorkEventHandler(worker_FMRTEUpdate_DoWork);
                this.worker_FMRTEUpdate.RunWorkerAsync();
            } catch (Exception exp) {
                // Startup errors are logged first and then shown with the inner exception appended
                // to the text.
                createErrorLog(exp);
                MessageBox.Show(exp.Message + "\nError loading Real Time Editor. Please check the logs.txt for more information." + exp.InnerException);
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e) {
            // Unloaded also ends the application. This saves the search options and settings once
            // more, after Window_Closing has already saved them.
            this.saveSerachOptions();
            FMRTESettings.Config.Save();

            Application.Current.Shutdown();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // The current UI scale is stored before saving, so the next launch restores it in
            // Window_Loaded.
            FMRTESettings.Config.InterfaceScale = this.uiScaleSlider.Value;
            this.saveSerachOptions();
            FMRTESettings.Config.Save();
            // The background workers and threads are stopped while the window is closing.
            this.stopAllWorkersAndThreads();
        }

        /// <summary>
        /// Runs on a background thread, so every window here is created inside a dispatcher
        /// callback on the UI thread. Any failure while deciding or queuing is logged and not
        /// rethrown.
        /// </summary>
        private void worker_StartupNotices_DoWork(object sender, DoWorkEventArgs e) {
            try {
                //---------------------
                // Activation Code
                //---------------------

                bool showActWizz = FMRTESettings.Config.ShowDonationMessage && this.licenseManager.GetLicense(true) == null;
                // The activation wizard appears only when donation messages are on and
                // GetLicense(true) returns null.
                if (showActWizz) {
                    Dispatcher msg1 = Application.Current.Dispatcher;
                    msg1.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(
                             delegate {
                                 try {
                                     wndActivationWizzard actWizz = new wndActivationWizzard();
                                     actWizz.ShowDialog();
                                     actWizz = null;
                                 } catch (Exception exp) {
                                     // A failure in the wizard is logged and then rethrown on the
                                     // UI thread, where the dispatcher's unhandled-exception
                                     // handling takes it up.
                                     createErrorLog(exp);
                                     throw;
                                 }
                                 return null;
                             }), null);
                }

                // The pre-release warning is queued on its own, so it can open alongside the
                // activation wizard.
                if (FMRTESettings.Config.ShowUpdateWarning == true)
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                        new DispatcherOperationCallback(delegate {
                            wndShowWarning msg = new wndShowWarning();
                            msg.SetTitle = "Warning";
                            msg.SetText = "You are using pre-release versions of FM Real Time Editor. " + Environment.NewLine + Environment.NewLine + Environment.NewLine +
                                            "Development bugs and testing require elevated administrative privileges. " + Environment.NewLine + Environment.NewLine +
                                            "The use of these versions and altering your database can result in the corruption on your database. It is recommended you make a backup prior to tampering the database using these versions. Do not use this program for competition purposes. " + Environment.NewLine +
                                            "Keep in mind that you also need to transfer the changes made in your Pre-Release database to your original database." + Environment.NewLine + Environment.NewLine +
                                            "Specific instructions on how to do it can be found in the help files." + Environment.NewLine +
                                            "If the above message tells something new to you, disable the pre-release versions by clicking the updates button.";

                            msg.SetBoolText = "Do not show this message again";
                            msg.Height = 380;
                            msg.SetOKButtonText = "OK";
                            msg.SetCancelButtonText = "Check for updates...";
                            // Only an OK result saves anything. It stores the inverse of the "do
                            // not show again" box, so ticking it turns the warning off. "Check for
                            // updates..." changes no setting here.
                            if (msg.ShowDialog() == true) {
                                FMRTESettings.Config.ShowUpdateWarning = !msg.DontShow;
                                FMRTESettings.Config.Save();
                            }
                            msg = null;
                            return null;
                        }), null);
            } catch (Exception exp) {
                createErrorLog(exp);
            }
        }


        /// <summary>
        /// Forwards to the instance's licence manager with the same two flags and returns its
        /// answer unchanged.
        /// </summary>
        private bool CheckIfHasPermission(bool showDialog = true, bool showDisabledFeaturesMsg = true) {
            bool hasPermission = this.licenseManager.CheckIfHasPermission(showDialog, showDisabledFeaturesMsg);
            return hasPermission;
        }

        /// <summary>
        /// This asks the licence manager directly, not through licenseManager. It returns true when
        /// permission is refused, and the check itself may show dialogs.
        /// </summary>
        private bool ShowActivationWizzard() {
            bool res = false;
            if (!LicenseManager.getInstance().CheckIfHasPermission(true, true))
                res = true;
            return res;
        }


        private void worker_FMRTEUpdate_DoWork(object sender, DoWorkEventArgs e) {
            var lastVersionCheckTime = FMRTESettings.Config.LastTimeCheckedVersion;
            DateTime now = DateTime.Now;
            var timeSpan = now.Subtract(FMRTESettings.Config.LastTimeCheckedVersion);
            // TimeSpan.Days counts only whole days. A gap of 23 hours 59 minutes gives 0, so
            // CheckUpdates is not called, and 1 day 2 hours gives 1, so it is. A stored time in
            // the future gives a negative count, so nothing is called. This method does not change
            // LastTimeCheckedVersion.
            if (timeSpan.Days >= 1)
                CheckUpdates.GetInstance();
        }

        private void checkForUpdates() {
        }
    }
}
