using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using System.Reflection;
using System.IO;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Freezer;
using System.Threading;
using WelnoRia.Pages;
using System.Windows.Markup;
using System.Xml;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameInterface;
using WelnoRia.windows;
using FMRTE_Framework.FileIO;
using FMRTE_Framework.Settings;
using System.ComponentModel;
using FMRTE_Framework.ActionsCenter;
using FMRTE_Framework.ActionsCenter.XML;
using FMRTE_Framework.Core;
using FMRTE_Framework.Converters;
using System.Text.RegularExpressions;
using FMRTE_Framework.GameObjects.DataObjects;
using WelnoRia.UserControls;
using WelnoRia.Core;
using FMRTE_Framework;
using FMRTE_Framework.Offsets;
using FMRTE_Framework.WonderKid_Generator;

namespace WelnoRia
{
    public partial class mainWindow : Window
    {
        /// <summary>
        /// Parameterless delegate used to run UI work from another thread: the sponsor worker
        /// passes ShowSponsors through Dispatcher.Invoke with it, because grpSponsors belongs to
        /// the UI thread and may only be changed there.
        /// </summary>
        public delegate void BasicDelegate();

        /// <summary>
        /// Dictionary of last screens visited
        /// </summary>
        public static Dictionary<Type, Object> lastScreen = new Dictionary<Type, Object>();

        #region Misc
        /// <summary>
        /// Gets the current skin's folder full path
        /// Example: "e:/data/skins/default/"
        /// </summary>
        /// <value>The get full theme path.</value>
        public static string getFullThemePath
        {
            // Joins the application base directory and the relative skin path with a backslash.
            // BaseDirectory normally ends with a separator, so a base of C:\Editor\ and the
            // default skin give C:\Editor\\Skins\Default, with no trailing separator at the end.
            get { return AppDomain.CurrentDomain.BaseDirectory + "\\" + CurrentThemePath; }
        }

        /// <summary>
        /// Gets the current skin used.
        /// </summary>
        /// <value>The current theme path.</value>
        public static string CurrentThemePath
        {
            get
            {
                if (FMRTESettings.Config.SkinInUse == null || FMRTESettings.Config.SkinInUse == "")
                    return "Skins\\Default";
                else
                    return "Skins\\" + FMRTESettings.Config.SkinInUse;
            }
        }

        /// <summary>
        /// Gets or sets the build V.
        /// </summary>
        /// <value>The build V.</value>
        public static string buildV = "";
        #endregion

        #region Basic Window Events

        // Dictionary of used pages, to make it faster.
        Dictionary<string, basePage> usedPages = new Dictionary<string, basePage>();

        // Extra Argument passed in constructor to the Page views.
        // This is used if the view needs 2 diferent Ids to populate itself.
        object extraArgument = null;

        // Set while a page is being loaded with an extra argument
        private bool needsExtraArgument;

        /// <summary>
        /// FMRTE WPF Constructor
        /// </summary>
        public mainWindow()
        {
            // Builds the XAML tree first, so that every named element exists before any of the
            // handlers registered below can run.
            InitializeComponent();

            // Adding Exception Handler
            System.Windows.Threading.Dispatcher.CurrentDispatcher.UnhandledException += new System.Windows.Threading.DispatcherUnhandledExceptionEventHandler(CurrentDispatcher_UnhandledException);
            // Also covers exceptions raised on Windows Forms message loops. With a handler
            // attached, Windows Forms keeps its loop running after the handler returns.
            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            // Last-chance handler for exceptions on any thread. The runtime still ends the process
            // once this handler has run, which is why its message says that the program will
            // terminate.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        /// <summary>
        /// Loads settings, skin, language and the start screen when the window is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Each start-up step depends on the ones before it, and a failure anywhere jumps to
            // the catch, so the steps after the failing one are skipped; a broken skin file, for
            // example, leaves the tree, the presets and the sponsor loop uninitialised.
            try
            {
                // Settings load first because the skin folder, the language file name, the
                // version-check time and the shortlists used later are all read from
                // FMRTESettings.Config.
                FMRTESettings.Config.Load();
                WonderKidGenerator.init();

                reloadSkin();
                // The skin is applied before any localized string is read. reloadLang then points
                // both XML providers at the configured language file, and every getString call
                // from here on reads from that document.
                reloadLang();

                // Clears the version, date, save and status labels so they stay blank until Load
                // Game fills them.
                lblGameVersion.Content = "";
                lblIngame_Date.Content = "";
                lblSaveGameInfo.Content = "";
                statusLabel.Content = "";

                // Reading the build version from the assembly
                object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(true);
                // Scans every custom attribute of the entry assembly. Only
                // AssemblyFileVersionAttribute is used: it supplies the dotted build string shown
                // in the title bar and written into both logs.
                foreach (object attribute in attributes)
                {
                    if (attribute.GetType() == typeof(AssemblyFileVersionAttribute))
                    {
                        lblBuild.Content = "FMRTE v" + ((AssemblyFileVersionAttribute)attribute).Version;
                        // buildV keeps the raw dotted version, for example 3.0.1.5. It is static,
                        // so createErrorLog and createDiagnosticsLog can include it without a
                        // window instance; the null-coalesce keeps it non-null.
                        buildV = ((AssemblyFileVersionAttribute)attribute).Version ?? "";
                    }
                }

                // Appends the localized skin label and the relative skin path to the version text,
                // giving something like the version, then the label, then Skins\Default.
                lblBuild.Content = lblBuild.Content + getString("/MainWindow/StatusBar/Skin/@Name") + CurrentThemePath;
                // The title repeats the whole build label. Because WindowStyle is None there is no
                // caption bar, so the title appears only in the taskbar and the task switcher.
                Title = "QuaroRia Soft - FMRTE v3.0 Beta (build " + lblBuild.Content + ")";

                // A stored check time with a year below the threshold, such as the default
                // DateTime value on a first run, is replaced by now and saved, so a fresh install
                // is not treated as overdue and does not fetch notes at once.
                if (FMRTESettings.Config.LastTimeCheckedVersion.Year < 2009)
                {
                    FMRTESettings.Config.LastTimeCheckedVersion = DateTime.Now;
                    FMRTESettings.Config.Save();
                }

                // Checking for news every 2 days
                if (DateTime.Now.Subtract(FMRTESettings.Config.LastTimeCheckedVersion).Days >= 2)
                {
                    // A notes window is created only when at least two whole days have passed
                    // since the stored time. TimeSpan.Days truncates, so 47 hours gives 1 and
                    // skips the fetch, while 49 hours gives 2 and starts it. The window loads
                    // notes for buildV in the background, and btnOnlineNews_Click shows it later
                    // only if notes arrived.
                    notesWindow = new windowToolTips();
                    notesWindow.PrivateBeta = false;
                    notesWindow.startLoadingFromWeb(buildV, this);
                }

                // Shows the intro tree (tag x) before any game is loaded; building it selects the
                // information node, which opens the first page in the first tab.
                populateTreeView_Init();
                // Presets are registered at start-up so that the favorites and context menus built
                // after Load Game already list them.
                loadDefaultPresets();

                // The news button's tooltip is localized here because the XAML gives it none.
                btnOnlineNews.ToolTip = getString("/MainWindow/ToolTips/TitleBar/OnlineNews/@Name");

                // The sponsor control is initialised before its worker starts, because the first
                // pass of the loop calls AdsAndSponsors.NextSponsor straight away from the
                // background thread.
                AdsAndSponsors.Init();
                worker_Sponsors = new BackgroundWorker();
                worker_Sponsors.DoWork += new DoWorkEventHandler(worker_Sponsors_DoWork);
                // The sponsor worker loops until the process ends; it is not cancellable and no
                // completion handler is attached.
                worker_Sponsors.RunWorkerAsync();
            }
            catch (Exception exp)
            {
                // Start-up failures are appended to error.log and also shown with the inner
                // exception, which concatenates as its ToString text, or as nothing when it is
                // null.
                createErrorLog(exp);
                MessageBox.Show(exp.Message + "\n\r" + exp.InnerException);
            }
        }

        /// <summary>
        /// Loads the presets folder and creates the default presets when they are missing
        /// </summary>
        private void loadDefaultPresets()
        {
            // Registers every preset file found in the Presets folder beside the executable first,
            // so the checks below only create the built-in presets that are not already present.
            ActionManager.loadAllPresets(AppDomain.CurrentDomain.BaseDirectory + "\\Presets");

            // Each built-in preset is written only when no preset of that name is registered, so a
            // user's edited HEAL_TEAM file survives restarts. Every action targets players, names
            // a player field, carries its value as a string and passes 0 as the last argument.
            if (!ActionManager.IsRegistered("HEAL_TEAM"))
            {
                ActionList healTeam = new ActionList();
                healTeam.addAction(new FMAction(DestinationType.Player, "Condition", "10000", 0u));
                healTeam.addAction(new FMAction(DestinationType.Player, "Fitness", "10000", 0u));
                healTeam.addAction(new FMAction(DestinationType.Player, "Jadeness", "0", 0u));
                healTeam.addAction(new FMAction(DestinationType.Player, "IsInjured", "false", 0u));
                // The new preset is saved to a relative path under Presets, together with an
                // exporter header that carries the preset name, an author string and a true flag.
                ActionManager.createAndSaveNewAction("Presets\\HEAL_TEAM.xml", new ActionManagerExporter("HEAL_TEAM", "FMRTE", true, healTeam));
            }

            // INSPIRE_TEAM sets Morale to 20 and contract happiness to 100 while clearing Jadeness
            // and contract unhappiness; the string values are handed on unparsed.
            if (!ActionManager.IsRegistered("INSPIRE_TEAM"))
            {
                ActionList inspireTeam = new ActionList();
                inspireTeam.addAction(new FMAction(DestinationType.Player, "Morale", "20", 0u));
                inspireTeam.addAction(new FMAction(DestinationType.Player, "Jadeness", "0", 0u));
                inspireTeam.addAction(new FMAction(DestinationType.Player, "Contract.Unhappy", "0", 0u));
                inspireTeam.addAction(new FMAction(DestinationType.Player, "Contract.Happiness", "100", 0u));
                ActionManager.createAndSaveNewAction("Presets\\INSPIRE_TEAM.xml", new ActionManagerExporter("INSPIRE_TEAM", "FMRTE", true, inspireTeam));
            }

            // DESTROY_TEAM pushes the same fields the other way: Morale 1, Jadeness 10000, and
            // Fitness and Condition down to 1000, a tenth of the 10000 that HEAL_TEAM writes.
            if (!ActionManager.IsRegistered("DESTROY_TEAM"))
            {
                ActionList destroyTeam = new ActionList();
                destroyTeam.addAction(new FMAction(DestinationType.Player, "Morale", "1", 0u));
                destroyTeam.addAction(new FMAction(DestinationType.Player, "Jadeness", "10000", 0u));
                destroyTeam.addAction(new FMAction(DestinationType.Player, "Fitness", "1000", 0u));
                destroyTeam.addAction(new FMAction(DestinationType.Player, "Condition", "1000", 0u));
                ActionManager.createAndSaveNewAction("Presets\\DESTROY_TEAM.xml", new ActionManagerExporter("DESTROY_TEAM", "FMRTE", true, destroyTeam));
            }

            // REMOVE_BANS_TEAM holds a single action that sets IsBanned to false.
            if (!ActionManager.IsRegistered("REMOVE_BANS_TEAM"))
            {
                ActionList removeBans = new ActionList();
                removeBans.addAction(new FMAction(DestinationType.Player, "IsBanned", "false", 0u));
                ActionManager.createAndSaveNewAction("Presets\\REMOVE_BANS_TEAM.xml", new ActionManagerExporter("REMOVE_BANS_TEAM", "FMRTE", true, removeBans));
            }
        }

        /// <summary>
        /// Allows the window to be dragged with the mouse
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // The window has no system caption because WindowStyle is None, so a left press on any
            // area that does not handle the event itself starts a window drag. DragMove needs the
            // left button to be down, which holds inside this override.
            base.OnMouseLeftButtonDown(e);
            DragMove();
        }

        /// <summary>
        /// Since WPF doesn't have native support to embed fonts, this method will fix them by giving the correct path.
        /// </summary>
        /// <param name="skinDic"></param>
        private void FixFonts(ResourceDictionary skinDic)
        {
            try
            {
                // Walks every resource in the skin dictionary and rebuilds FontFamily entries that
                // name a font file, giving them a base URI into the Fonts folder next to the
                // executable so the file can be loaded from disk.
                foreach (string key in skinDic.Keys.Cast<object>().ToList())
                {
                    object obj = skinDic[key];

                    // Inside a Window, FontFamily here is the window's own FontFamily property, so
                    // FontFamily.GetType() is System.Windows.Media.FontFamily and the test picks
                    // out font resources only.
                    if (obj.GetType() == FontFamily.GetType())
                    {
                        FontFamily currentFont = (FontFamily)obj;

                        // Source is the text the skin gave for the family, either a plain family
                        // name or a file reference with an optional #Family suffix.
                        string fontFileName = currentFont.Source;

                        LanguageSpecificStringDictionary fonts = currentFont.FamilyNames;

                        bool containsFile = false;

                        foreach (KeyValuePair<System.Windows.Markup.XmlLanguage, string> pair in fonts)
                        {
                            // If any localized family name already contains the whole Source text,
                            // the resource is taken to be a plain family name and is left
                            // untouched; only resources that fail this test are treated as file
                            // references.
                            if (pair.Value.Contains(fontFileName))
                            {
                                containsFile = true;
                            }
                        }

                        if (!containsFile)
                        {
                            // To embed a font FMRTE have to look in the Font folder
                            string realPath = System.AppDomain.CurrentDomain.BaseDirectory + "/" + "Fonts/";

                            FontFamily newFont = new FontFamily(new System.Uri("file:///" + realPath), ("./" + fontFileName));

                            // The rebuilt family replaces the entry before reloadSkin merges the
                            // dictionary into the application, so styles resolve the file-based
                            // family from the start.
                            skinDic[key] = newFont;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                // A font failure is logged and ends the scan, but it does not stop the skin from
                // being merged.
                createErrorLog(exp);
            }
        }

        #endregion

        #region Exception Logging
        /// <summary>
        /// Handles the UnhandledException event of the CurrentDomain control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.UnhandledExceptionEventArgs"/> instance containing the event data.</param>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The message box appears before logging, so error.log is written only after the user
            // dismisses the box.
            Exception exp = (Exception)e.ExceptionObject;
            MessageBox.Show("An unexpected error occurred FMRTE will terminate, please send the error.log file that was created in FMRTE folder to support@fmrte.example." +
               "\nError Message:" + exp.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            createErrorLog(exp);
        }


        /// <summary>
        /// Handles the UnhandledException event of the Application control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Threading.ThreadExceptionEventArgs"/> instance containing the event data.</param>
        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            // Same show-then-log sequence for exceptions raised on Windows Forms threads.
            Exception exp = e.Exception;
            MessageBox.Show("An unexpected error occurred FMRTE will terminate, please send the error.log file that was created in FMRTE folder to support@fmrte.example." +
               "\n\nError Message:\n" + exp.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            createErrorLog(exp);
        }

        /// <summary>
        /// Handles the UnhandledException event of the CurrentDispatcher control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Threading.DispatcherUnhandledExceptionEventArgs"/> instance containing the event data.</param>
        static void CurrentDispatcher_UnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // e.Handled is left false, so after the message box and the log entry WPF still treats
            // the exception as unhandled.
            Exception exp = e.Exception;
            MessageBox.Show("An unexpected error occurred FMRTE will terminate, please send the error.log file that was created in FMRTE folder to support@fmrte.example." +
               "\n\nError Message:\n" + exp.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            createErrorLog(exp);
        }


        /// <summary>
        /// Create the Error Log files with the exception.
        /// </summary>
        /// <param name="exp"></param>
        public static void createErrorLog(Exception exp)
        {
            // Builds the entire report in memory and then appends it in a single write to
            // error.log beside the executable. FileMode.Append creates the file when it is missing
            // and never truncates it, so reports from every run pile up in one file.
            try
            {
                // Opening the FileStream
                string filename = AppDomain.CurrentDomain.BaseDirectory + "\\error.log";
                // Creating a String Builder to write in the error log
                StringBuilder errorLog = new StringBuilder();
                // Adding FMRTE version to the log file
                errorLog.AppendLine("FMRTE Version: " + buildV);
                // Adding the skin in Use
                errorLog.AppendLine("Skin in use: " + CurrentThemePath);

                // Adding OS Info
                errorLog.AppendLine("Windows: " + System.Environment.OSVersion.VersionString);
                // The header records the build, the skin, the Windows version and the game
                // version, so a report can be read without the user's setup; isWSM only switches
                // between the two game labels.
                errorLog.AppendLine("Windows Service Pack: " + System.Environment.OSVersion.ServicePack);

                // Adding the version of FM to the log file
                if (!ProcessManager.isWSM)
                    errorLog.AppendLine("Game: Football Manager 2010 - v" + ProcessManager.gameVersion + "\n\n");
                else
                    errorLog.AppendLine("Game: WSM 2010 - v" + ProcessManager.gameVersion + "\n\n");

                // Error Message
                errorLog.AppendLine("Message: \n" + exp.Message.ToString());

                // Adding InnerException Info
                if (exp.InnerException != null)
                {
                    // Up to two levels of inner exception are written with their full ToString
                    // text, source and message; anything deeper appears only inside the second
                    // level's ToString text.
                    errorLog.AppendLine("InnerException: \n" + exp.InnerException);
                    errorLog.AppendLine("InnerException Source: \n" + exp.InnerException.Source);
                    errorLog.AppendLine("InnerException Message: \n" + exp.InnerException.Message);

                    if (exp.InnerException.InnerException != null)
                    {
                        errorLog.AppendLine("InnerException.InnerException: \n" + exp.InnerException.InnerException);
                        errorLog.AppendLine("InnerException.InnerException.Source: \n" + exp.InnerException.InnerException.Source);
                        errorLog.AppendLine("InnerException.InnerException Message: \n" + exp.InnerException.InnerException.Message);
                    }
                }

                // Exception source
                errorLog.AppendLine("Source: \n" + exp.Source);

                // Exceptions Stack Trace
                errorLog.AppendLine("StackTrace: \n" + exp.StackTrace);

                // Exceptions TargetSite
                errorLog.AppendLine("TargetSite: \n" + exp.TargetSite);

                // Exceptions HelpLink
                errorLog.AppendLine("HelpLink: \n" + exp.HelpLink);

                // Exceptions Data
                errorLog.AppendLine("Data: \n" + exp.Data);

                // The nested usings dispose the writer and the stream even when a write throws
                // part way through, so the file is not left locked.
                using (FileStream fs = new FileStream(filename, FileMode.Append))
                {
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        sw.WriteLine("----------------------------------------------------------------");
                        sw.WriteLine("QuaroRia Soft - Football Manager 2010 Real Time Editor - ERROR LOG");
                        sw.WriteLine("----------------------------------------------------------------");
                        sw.WriteLine("");
                        // The timestamp uses the current culture's short time and short date
                        // patterns, so its layout depends on the machine's regional settings.
                        sw.WriteLine("(" + System.DateTime.Now.ToShortTimeString() + ") " + System.DateTime.Now.ToShortDateString());
                        sw.WriteLine("");

                        sw.WriteLine(errorLog.ToString());

                        sw.Close();
                        fs.Close();
                    }
                }

            }
            catch (Exception exp2)
            {
                // A failure to write the log, for example a locked file or a program folder
                // without write access, is reported in a box rather than rethrown, so the calling
                // handler still completes.
                MessageBox.Show("ERROR - Creating Error Log File, Message: " + exp2.Message);
            }
        }

        /// <summary>
        /// Create the diagnostic log file, you need to populate StringBuilder "data" with diagnostic information like when you click Load Game or so on.
        /// </summary>
        /// <param name="data"></param>
        public static void createDiagnosticsLog(StringBuilder data)
        {
            // Writes the same environment header as createErrorLog to diagnostics.log, followed by
            // the caller's text verbatim under a Diagnostics Info heading. data must not be null:
            // a null argument fails inside the try and ends in the error box instead of a log
            // entry.
            try
            {
                // Opening the FileStream
                string filename = AppDomain.CurrentDomain.BaseDirectory + "\\diagnostics.log";
                // Creating a String Builder to write diag log
                StringBuilder diagLog = new StringBuilder();
                // Adding FMRTE version to the log file
                diagLog.AppendLine("FMRTE Version: " + buildV);
                // Adding the skin in Use
                diagLog.AppendLine("Skin in use: " + CurrentThemePath);

                // Adding OS Info
                diagLog.AppendLine("Windows: " + System.Environment.OSVersion.VersionString);
                diagLog.AppendLine("Windows Service Pack: " + System.Environment.OSVersion.ServicePack);

                // Adding the version of FM to the log file
                if (!ProcessManager.isWSM)
                    diagLog.AppendLine("Game: Football Manager 2010 - v" + ProcessManager.gameVersion + "\n\n");
                else
                    diagLog.AppendLine("Game: WSM 2010 - v" + ProcessManager.gameVersion + "\n\n");

                // Append mode, as in the error log: each call adds one block and earlier runs are
                // kept.
                using (FileStream fs = new FileStream(filename, FileMode.Append))
                {
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        sw.WriteLine("---------------------------------------------------------------------");
                        sw.WriteLine("QuaroRia Soft - Football Manager 2010 Real Time Editor - DIAGNOSTICS LOG");
                        sw.WriteLine("---------------------------------------------------------------------");
                        sw.WriteLine("");
                        sw.WriteLine("(" + System.DateTime.Now.ToShortTimeString() + ") " + System.DateTime.Now.ToShortDateString());
                        sw.WriteLine("");

                        sw.WriteLine(diagLog.ToString());

                        sw.WriteLine("Diagnostics Info:");
                        // The caller's StringBuilder is written as it stands; this method adds no
                        // separators and does not modify it.
                        sw.WriteLine(data.ToString());

                        sw.Close();
                        fs.Close();
                    }
                }

            }
            catch (Exception exp2)
            {
                MessageBox.Show("ERROR - Creating Diagnostics Log File, Message: " + exp2.Message);
            }
        }
        #endregion

        #region Freezer
        /// <summary>
        /// The player freezer
        /// </summary>
        public static Freezer freezer;

        /// <summary>
        /// Background Thread to Unfreeze Players
        /// </summary>
        private BackgroundWorker worker_Freezer;

        private void worker_Freezer_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        #endregion
        #region Sponsors
        /// <summary>
        /// Background Thread to Populate Sponsors
        /// </summary>
        private BackgroundWorker worker_Sponsors;

        /// <summary>
        /// Send to sleep and change the sponsor image when the sleep has ended
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void worker_Sponsors_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a pool thread until the process ends. Each pass shows the sponsor panel on
            // the UI thread, asks the control for the next sponsor and sleeps for the number of
            // seconds it returns: 15 means a 15000 ms sleep, 0 makes the loop run again at once,
            // and a negative value makes Thread.Sleep throw, which ends the loop through the
            // catch.
            try
            {
                int totalSleep = 0;
                int time = 0;
                while (true)
                {
                    // Dispatcher.Invoke blocks this worker until ShowSponsors has run on the UI
                    // thread, so showing the panel and reading the next interval never overlap.
                    Dispatcher.Invoke(new mainWindow.BasicDelegate(ShowSponsors));
                    // NextSponsor runs on the worker thread, not on the UI thread, and its return
                    // value is the pause in seconds before the next pass.
                    time = AdsAndSponsors.NextSponsor();
                    Thread.Sleep(time * 1000);
                    totalSleep += time;
                }
            }
            catch (Exception exp)
            {
                // Any exception stops the sponsor rotation for the rest of the session after it is
                // logged; the panel keeps whatever it last showed.
                createErrorLog(exp);
            }
        }

        /// <summary>
        /// Hide the sponsor window
        /// </summary>
        private void HideSponsors()
        {
            grpSponsors.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Show the sponsor window
        /// </summary>
        private void ShowSponsors()
        {
            // The XAML starts the group Hidden, which keeps its row's space reserved while
            // invisible; the first pass of the sponsor loop makes it Visible.
            grpSponsors.Visibility = Visibility.Visible;
        }
        #endregion
        #region Themes and Lang Files
        /// <summary>
        /// Reload the selected skin from the settings file
        /// </summary>
        private void reloadSkin()
        {
            // siteoforigin resolves against the folder the program was launched from, so skins are
            // loose files beside the executable: Skins\name\SkinInfo.xaml.
            Uri skinUri = new Uri("pack://siteoforigin:,,,/" + CurrentThemePath + "/SkinInfo.xaml", UriKind.Absolute); // set the uri
            ResourceDictionary skinDic = new ResourceDictionary();
            // Setting Source loads and parses the skin XAML at once; a missing or malformed file
            // throws here, and the catch in Window_Loaded reports it.
            skinDic.Source = skinUri;
            // Fonts are rebuilt before the dictionary is merged, so no style ever resolves the
            // unfixed family.
            FixFonts(skinDic);
            // Clearing every merged dictionary removes the previous skin completely, so the new
            // skin must supply every keyed resource looked up later, such as LeftTreeView_Style
            // and mainWindow_topDefaultBackColor.
            Application.Current.Resources.MergedDictionaries.Clear();
            Application.Current.Resources.MergedDictionaries.Add(skinDic);
        }

        /// <summary>
        /// Reload the language used from the settings file
        /// </summary>
        private void reloadLang()
        {
            // Points both XML providers at the configured file in the Languages folder, then
            // compares the file's SupportedVersion with the running build. An older file, a file
            // without the version node, or any exception during these steps switches to the
            // English file compiled into the assembly.
            try
            {
                // treeBinding is declared in this window's resources; langBinding comes from the
                // application's resources and is the document that getString reads.
                XmlDataProvider lngB = (XmlDataProvider)this.TryFindResource("treeBinding");
                if (lngB != null)
                {
                    // Synchronous loading keeps the document load on the calling thread instead of
                    // a background thread, so getString can read it a few lines below.
                    lngB.IsAsynchronous = false;
                    lngB.Source = new Uri("pack://siteoforigin:,,,/Languages/" + FMRTESettings.Config.Language, UriKind.Absolute);
                }

                lngB = (XmlDataProvider)Application.Current.TryFindResource("langBinding");
                if (lngB != null)
                {
                    lngB.IsAsynchronous = false;
                    lngB.Source = new Uri("pack://siteoforigin:,,,/Languages/" + FMRTESettings.Config.Language, UriKind.Absolute);
                }

                // retNull true makes a missing node come back as an empty string rather than the
                // error text, which sends control to the unknown-file branch below.
                string version = getString("/MainWindow/EditorInfo/SupportedVersion/@ID", true);

                if (version != string.Empty)
                {
                    Version currentVersion;
                    Version currentBuildVersion;

                    if (Version.TryParse(version, out currentBuildVersion))
                    {
                        if (Version.TryParse(buildV, out currentVersion))
                        {
                            // The translation file supports an older build
                            if (padVersion(currentBuildVersion) < padVersion(currentVersion))
                            {
                                // An outdated file is replaced, not merely warned about: the
                                // English built-in file becomes the source for both providers.
                                MessageBox.Show("You are using an old Translation File, this file is not supported, FMRTE will now change the Language to English");
                                loadInternalLangFile();
                            }
                        }
                    }
                }
                else
                {
                    MessageBox.Show(buildV);
                    // A file without the SupportedVersion node is treated as unknown and replaced
                    // by the built-in English file.
                    MessageBox.Show("You are using an unknown Translation File, this file is not supported, FMRTE will change to the default one");
                    loadInternalLangFile();
                }
            }
            catch
            {
                // load internal lang file
                loadInternalLangFile();
            }

        }

        private static Version padVersion(Version v)
        {
            return new Version(v.Major, v.Minor, Math.Max(v.Build, 0), Math.Max(v.Revision, 0));
        }

        private void loadInternalLangFile()
        {
            XmlDataProvider lngB = (XmlDataProvider)this.TryFindResource("treeBinding");
            if (lngB != null)
                lngB.Source = new Uri("pack://application:,,,/Languages/english.xml", UriKind.Absolute);

            lngB = (XmlDataProvider)Application.Current.TryFindResource("langBinding");
            if (lngB != null)
                lngB.Source = new Uri("pack://application:,,,/Languages/english.xml", UriKind.Absolute);
        }

        /// <summary>
        /// Gets the specified string from the langugae file
        /// </summary>
        /// <param name="xpath"></param>
        /// <param name="returnMessage"></param>
        /// <returns></returns>
        public static string getString(string xpath, string returnMessage)
        {
            // Delegates to the bool overload with retNull true, where a missing node yields an
            // empty string; returnMessage is returned only when that call gives null.
            string ret = getString(xpath, true);
            if (ret == null)
                return returnMessage;
            else
                return ret;
        }

        /// <summary>
        /// Get String as string.Empty when can't find was called.
        /// </summary>
        /// <param name="xpath"></param>
        /// <returns></returns>
        public static string getString(string xpath)
        {
            // Default lookup: a missing node or a missing document returns the literal BAD LANG
            // FILE, and changeTreeViewXPath compares against that exact text to detect a missing
            // team-type entry.
            return getString(xpath, false);
        }

        /// <summary>
        /// Gets the specified string from the langugae file
        /// </summary>
        /// <param name="xpath"></param>
        /// <param name="retNull"></param>
        /// <returns></returns>
        public static string getString(string xpath, bool retNull)
        {
            try
            {
                // Reads the application-level provider, so this static method works from other
                // windows and classes as long as Application.Current exists and its langBinding
                // has loaded a document.
                XmlDataProvider langBinding = Application.Current.TryFindResource("langBinding") as XmlDataProvider;
                if (langBinding != null && langBinding.Document != null)
                {
                    // The argument is a full XPath into the language document;
                    // /MainWindow/Common/Years/@Name selects a Name attribute, and InnerText
                    // returns that attribute's value.
                    XmlNode node = langBinding.Document.SelectSingleNode(xpath);

                    if (node != null)
                        return node.InnerText;
                    else
                        return (retNull) ? "" : "BAD LANG FILE";
                }
                else { return (retNull) ? "" : "BAD LANG FILE"; }
            }
            catch
            {
                // An invalid XPath makes SelectSingleNode throw and lands here, showing a box on
                // every such call before returning the fallback text.
                MessageBox.Show("ERROR Reading Language File");
                return (retNull) ? "" : "BAD LANG FILE";
            }
        }
        #endregion
        #region Favorites Menu
        /// <summary>
        /// Fills the FMRTE Main Menu with Favorites.
        /// </summary>
        public void createFavoritesMenu()
        {
            // Rebuilds the Favorites menu from scratch: one submenu per human manager with links
            // to the profile, the nation and, when employed, the club, followed by a Presets
            // submenu with every registered preset grouped by category. Every link stores a memory
            // address or preset name in Tag, which the click handlers turn back into an object or
            // a command. Any exception stops the build silently and leaves the items added so far.
            try
            {
                // Clearing first means repeated calls, after Load Game and after the preset
                // manager closes with true, replace the menu instead of appending to it.
                menuFavorites.Items.Clear();

                foreach (Gamer g in ObjectManager.Gamers)
                {
                    MenuItem mGamerMenu = new MenuItem();
                    mGamerMenu.Header = g.DisplayedName;

                    MenuItem mGamerProfile = new MenuItem();
                    mGamerProfile.Header = "Profile";
                    // Tag holds the Gamer's memory address boxed as an object;
                    // FavoriteMenuShowGamerProfile unboxes it with an int cast, which only
                    // succeeds when MemoryAddress is an int.
                    mGamerProfile.Tag = g.MemoryAddress;
                    mGamerProfile.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(FavoriteMenuShowGamerProfile));
                    mGamerMenu.Items.Add(mGamerProfile);

                    mGamerMenu.Items.Add(new Separator());

                    mGamerProfile = new MenuItem();
                    mGamerProfile.Header = g.Nation.Name;
                    // The nation link also stores an address, which FavoriteMenuShowNation turns
                    // back into a Nation.
                    mGamerProfile.Tag = g.Nation.MemoryAddress;
                    mGamerProfile.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(FavoriteMenuShowNation));
                    mGamerMenu.Items.Add(mGamerProfile);

                    // The club entry and its separator are added only for managers with a
                    // contract, so g.Contract is read only in that case.
                    if (g.HasContract)
                    {
                        mGamerMenu.Items.Add(new Separator());

                        mGamerProfile = new MenuItem();
                        mGamerProfile.Header = g.Contract.Club.ShortName;
                        mGamerProfile.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(FavoriteMenuShowClub));
                        mGamerProfile.Tag = g.Contract.Club.MemoryAddress;
                        mGamerMenu.Items.Add(mGamerProfile);
                    }

                    menuFavorites.Items.Add(mGamerMenu);
                }

                // Maps each category name to its preset names; an empty dictionary adds neither
                // the separator nor the Presets submenu.
                Dictionary<string, List<string>> categories = ActionManager.listRegisteredCommandsWithCategory();

                if (categories.Count > 0)
                {
                    MenuItem mCategory = new MenuItem();
                    mCategory.Header = getString("/MainWindow/PresetManager/ContextMenu/Presets/@Name");

                    foreach (string category in categories.Keys)
                    {
                        List<string> actions = null;
                        if (categories.TryGetValue(category, out actions))
                        {
                            MenuItem mReadedCategory = new MenuItem();
                            mReadedCategory.Header = category;

                            foreach (string preset in actions)
                            {
                                MenuItem toRan = new MenuItem();
                                // The header is the localized Run prefix followed directly by the
                                // preset name, and the bare name is kept in Tag for
                                // MenuPlayerRunCommand.
                                toRan.Header = getString("/MainWindow/PresetManager/ContextMenu/Run/@Name") + preset;
                                toRan.Tag = preset;
                                toRan.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerRunCommand));

                                mReadedCategory.Items.Add(toRan);
                            }

                            mCategory.Items.Add(mReadedCategory);
                        }
                    }

                    // The separator and the Presets submenu are appended after all manager
                    // submenus, so presets always sit at the bottom of the menu.
                    menuFavorites.Items.Add(new Separator());
                    menuFavorites.Items.Add(mCategory);
                }
            }
            catch
            {
            }
        }
        #endregion
        #region Controls common functions
        /// <summary>
        /// Saves the current PageView, Pressed the save Button on the Main Screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Only pages derived from basePage can save; save returns the status text shown in the
            // bar. With the intro page or nothing in the first tab, the click does nothing.
            if (firstTab.Content is basePage)
            {
                statusLabel.Content = (firstTab.Content as basePage).save();
                statusLabel.Visibility = Visibility.Visible;
            }
        }
        #endregion
        #region Load Game
        /// <summary>
        /// Null until Load Game finds a valid save; the search workers filter its lists, so Enter
        /// in the search box checks it before starting them.
        /// </summary>
        public FMGameData fmDataContext;
        /// <summary>
        /// Gates the feature buttons: Filter, Mass Edit, Presets, Future Transfers, Retirements and
        /// Active all refuse to act while it is false.
        /// </summary>
        private bool gameLoaded = false;
        private void btnLoadGame_Click(object sender, RoutedEventArgs e)
        {
            // Forcing the Recheck
            ProcessManager.isLoaded = false;
            // The process reference is cleared before isLoaded is sampled, and the value read into
            // temp is not used afterwards; only the state sampled on the next line matters here.
            ProcessManager.FMProcess = null;
            Process temp = ProcessManager.FMProcess;
            this.gameLoaded = ProcessManager.isLoaded;

            // Old results are cleared before attaching, so no object from a previous session stays
            // selectable in the list or on the search page.
            listSearchItems.Items.Clear();
            ((searchPage)searchLoader.Content).newSearch();

            if (ProcessManager.gameDetected)
            {
                // Two paths: a game already recognised as loaded is read directly, otherwise the
                // user picks the game version in a dialog and that process is attached.
                if (this.gameLoaded)
                {
                    fmDataContext = new FMGameData();
                    // validSaveGame false means the process is present but no save is open; the
                    // context is dropped and gameLoaded reset, so the feature buttons keep
                    // refusing.
                    if (fmDataContext.validSaveGame)
                    {
                        LoadGameData();
                    }
                    else
                    {
                        fmDataContext = null;
                        gameLoaded = false;
                        MessageBox.Show(getString("/MainWindow/Common/YouNeedToLoadYourSaveGame/@Name"));
                    }
                }
                else
                {
                    // isWSM preselects which game variant the dialog offers.
                    wnd_SelectFMVersion vWin = new wnd_SelectFMVersion();
                    vWin.IsWSM = ProcessManager.isWSM;

                    bool? result = vWin.ShowDialog();

                    // ShowDialog returns a bool?; only an explicit true attaches. On this path the
                    // data is loaded and gameLoaded set without the validSaveGame check used on
                    // the other path.
                    if (result != null && (bool)result)
                    {
                        ProcessManager.FMProcess = ProcessManager.LoadProcess(vWin.version);

                        fmDataContext = new FMGameData();
                        LoadGameData();
                        gameLoaded = true;
                    }

                    vWin = null;
                }
            }
            else
            {
                // Neither path is tried when no game process was detected at all.
                MessageBox.Show(getString("/MainWindow/Common/FMNotDetected/@Name"), getString("/MainWindow/Common/ERROR/@Name"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Loads after load game data.
        /// </summary>
        private void LoadGameData()
        {
            // Entries without names are dropped before anything reads the lists: a club is removed
            // only when both its short and full names are empty, a player only when first, last
            // and nick names are all empty.
            fmDataContext.Clubs.RemoveAll((Club c) => { return (c.ShortName == "" && c.Name == ""); });
            fmDataContext.Players.RemoveAll((Player p) => { return (p.FirstName == "" && p.LastName == "" && p.Nickname == ""); });
            
            // Updating the GUI after Load Game
            if (!ProcessManager.isWSM)
                lblGameVersion.Content = "Football Manager 2010 - v";
            else
                lblGameVersion.Content = "Worldwide Soccer Manager 2010 - v";

            // Appends the version number to whichever game label was chosen just above.
            lblGameVersion.Content += ProcessManager.gameVersion;
            statusLabel.Content = getString("/MainWindow/Common/GameLoaded/@Name");
            statusLabel.Visibility = Visibility.Visible;

            // The status bar reads Global and ObjectManager directly; each count follows its
            // localized label, so 45000 players appear as the Players label then 45000.
            lblIngame_Date.Content = getString("/MainWindow/StatusBar/IngameDate/@Name") + Global.IngameDate.ToLongDateString();
            lblSaveGameInfo.Content = getString("/MainWindow/StatusBar/SaveGameID/@Name") + Global.CurrentSaveGame +
                getString("/MainWindow/StatusBar/Players/@Name") + ObjectManager.Players.Count + getString("/MainWindow/StatusBar/Staff/@Name") + ObjectManager.NonPlayingStaff.Count +
                getString("/MainWindow/StatusBar/Teams/@Name") + ObjectManager.Teams.Count + getString("/MainWindow/StatusBar/Humans/@Name") + ObjectManager.Gamers.Count;

            // The menus are built only once data exists, because they read the managers, the
            // shortlists and the registered presets; until then playerContextMenu is null.
            createPlayersContextMenu();
            createStaffContextMenu();
            createFavoritesMenu();
        }

        private void bufferingThread_DoWork()
        {
            foreach (Player p in ObjectManager.Players)
            {
                EnumPlayerGeneralPositions lastPos = p.PlayerRating.ActualBestPos;
                lastPos = p.PlayerRating.ActualBestPos;
            }
        }
        #endregion

        #region Search

        /// <summary>
        /// One worker per kind of object. initWorkers replaces all six on every name search and on
        /// the first ID search, so each field always refers to the worker of the most recent search.
        /// </summary>
        private BackgroundWorker workerSearchCity;
        private BackgroundWorker workerSearchClubs;
        private BackgroundWorker workerSearchNation;
        private BackgroundWorker workerSearchCompetitions;
        private BackgroundWorker workerSearchPlayers;
        private BackgroundWorker workerSearchStaff;

        /// <summary>
        /// Populates the Team with the given ID number
        /// </summary>
        /// <param name="searchID"></param>
        private void searchClubByID(int searchID)
        {
        }

        /// <summary>
        /// Populates the Players with the given ID number
        /// </summary>
        /// <param name="searchID"></param>
        private void searchPlayersByID(int searchID)
        {
        }

        /// <summary>
        /// Populates Object list with the given ID number
        /// </summary>
        /// <param name="searchID"></param>
        private void searchByID(int searchID)
        {
            try
            {
                // The workers are created, with their DoWork and completion handlers attached by
                // initWorkers, only when none exist yet, so the IsBusy checks read the workers of
                // the previous search.
                if (workerSearchCompetitions == null)
                    initWorkers();

                if (!workerSearchClubs.IsBusy && !workerSearchPlayers.IsBusy && !workerSearchStaff.IsBusy && !workerSearchCity.IsBusy && !workerSearchNation.IsBusy && !workerSearchCompetitions.IsBusy)
                {
                    // The same boxed int goes to every worker, and each one matches it against its
                    // own ID field (UID for players), so a number such as 1478 can find a club, a
                    // player and a nation at once, each list reaching the search page separately.
                    workerSearchClubs.RunWorkerAsync(searchID);
                    workerSearchPlayers.RunWorkerAsync(searchID);
                    workerSearchStaff.RunWorkerAsync(searchID);
                    workerSearchCity.RunWorkerAsync(searchID);
                    workerSearchNation.RunWorkerAsync(searchID);
                    workerSearchCompetitions.RunWorkerAsync(searchID);
                }
                else
                {
                    // Cancel all workers
                    workerSearchClubs.CancelAsync();
                    workerSearchPlayers.CancelAsync();
                    workerSearchStaff.CancelAsync();
                    workerSearchCity.CancelAsync();
                    workerSearchNation.CancelAsync();
                    workerSearchCompetitions.CancelAsync();

                    // CancelAsync only sets CancellationPending. The search is queued again on the
                    // dispatcher until every worker's DoWork has returned and none reports busy.
                    Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() => searchByID(searchID)));
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@fmrte.example.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                // Failure to start the ID search shows the generic message and is also logged.
                createErrorLog(exp);
            }
        }

        private void initWorkers()
        {
            try
            {
                // Each worker supports cancellation and has its own DoWork; cities, nations and
                // competitions share the staff completion handler. Workers from an earlier search
                // are only dropped from these fields, not stopped, so they run to the end and
                // still deliver their results.
                this.workerSearchClubs = new BackgroundWorker();
                this.workerSearchClubs.WorkerSupportsCancellation = true;
                this.workerSearchClubs.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchClubs_RunWorkerCompleted);
                this.workerSearchClubs.DoWork += new DoWorkEventHandler(this.workerSearchClubs_DoWork);

                this.workerSearchPlayers = new BackgroundWorker();
                this.workerSearchPlayers.WorkerSupportsCancellation = true;
                this.workerSearchPlayers.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchPlayers_RunWorkerCompleted);
                this.workerSearchPlayers.DoWork += new DoWorkEventHandler(this.workerSearchPlayers_DoWork);

                this.workerSearchStaff = new BackgroundWorker();
                this.workerSearchStaff.WorkerSupportsCancellation = true;
                this.workerSearchStaff.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                this.workerSearchStaff.DoWork += new DoWorkEventHandler(this.workerSearchStaff_DoWork);

                this.workerSearchCity = new BackgroundWorker();
                this.workerSearchCity.WorkerSupportsCancellation = true;
                this.workerSearchCity.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                this.workerSearchCity.DoWork += new DoWorkEventHandler(this.workerSearchCities_DoWork);

                this.workerSearchNation = new BackgroundWorker();
                this.workerSearchNation.WorkerSupportsCancellation = true;
                this.workerSearchNation.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                this.workerSearchNation.DoWork += new DoWorkEventHandler(this.workerSearchNations_DoWork);

                this.workerSearchCompetitions = new BackgroundWorker();
                this.workerSearchCompetitions.WorkerSupportsCancellation = true;
                this.workerSearchCompetitions.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                this.workerSearchCompetitions.DoWork += new DoWorkEventHandler(this.workerSearchCompetitions_DoWork);
            }
            catch (Exception exp)
            {
                MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@fmrte.example.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                createErrorLog(exp);
            }
        }

        /// <summary>
        /// Method used with delegate and invoking so it can be thread-safe
        /// </summary>
        /// <returns></returns>
        private delegate string DelegateGetSearchString();

        /// <summary>
        /// Populates Object list with the text of the search box
        /// </summary>
        private void searchByName()
        {
            try
            {
                initWorkers();

                // Starts all six workers with the box's current text; the text is copied into each
                // worker's argument, so edits made while they run do not change this search.
                if (!workerSearchClubs.IsBusy && !workerSearchPlayers.IsBusy && !workerSearchStaff.IsBusy && !workerSearchCity.IsBusy && !workerSearchCompetitions.IsBusy)
                {
                    // Wake Up the Thread
                    workerSearchPlayers.RunWorkerAsync(txtSearch.Text);
                    workerSearchClubs.RunWorkerAsync(txtSearch.Text);
                    workerSearchStaff.RunWorkerAsync(txtSearch.Text);
                    workerSearchCity.RunWorkerAsync(txtSearch.Text);
                    workerSearchNation.RunWorkerAsync(txtSearch.Text);
                    workerSearchCompetitions.RunWorkerAsync(txtSearch.Text);
                }
                else
                {
                    workerSearchClubs.CancelAsync();
                    workerSearchPlayers.CancelAsync();
                    workerSearchStaff.CancelAsync();
                    workerSearchCity.CancelAsync();
                    workerSearchNation.CancelAsync();
                    workerSearchCompetitions.CancelAsync();
                }
            }
            catch (Exception exp)
            {
                // A failure to start the name search shows its message but is not written to
                // error.log.
                MessageBox.Show("Search ERROR - " + exp.Message);
            }
        }

        /// <summary>
        /// Workers the search staff_ run worker completed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        static void workerSearchStaff_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        /// <summary>
        /// Workers the search players_ run worker completed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        static void workerSearchPlayers_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Workers the search clubs_ run worker completed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.RunWorkerCompletedEventArgs"/> instance containing the event data.</param>
        static void workerSearchClubs_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Handles the DoWork event of the workerSearchPlayers control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        private void workerSearchPlayers_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a pool thread. The argument type chooses the mode: an int matches UID
            // exactly, a string is matched case-insensitively as a regular expression against
            // AllNames.
            if (e.Argument is int)
            {
                int searchID = (int)e.Argument;
                // FindAll always returns a list, possibly empty, and an empty list is still handed
                // to the page.
                List<Player> players = fmDataContext.Players.FindAll(delegate(Player p) { return p.UID == searchID; });
                // searchLoader.Dispatcher is the UI dispatcher; Invoke blocks this worker until
                // fillSearchList has added the items, and the generic delegate lets one method
                // serve every kind of object.
                searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Player>(this.fillSearchList<Player>), players);
            }
            else if (e.Argument is string)
            {
                string search = (string)e.Argument;
                // The typed text is the pattern, so ^Ro finds names beginning with Ro and a dot
                // matches any single character.
                List<Player> players = fmDataContext.Players.FindAll(delegate(Player p) { return CompararStingsRegex(p.AllNames, search); });
                searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Player>(this.fillSearchList<Player>), players);
            }
        }


        /// <summary>
        /// Handles the DoWork event of the workerSearchClubs control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        private void workerSearchClubs_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e.Argument is int)
            {
                int searchID = (int)e.Argument;
                // Clubs match on ID, not on a UID field as players do.
                List<Club> clubs = fmDataContext.Clubs.FindAll(delegate(Club p) { return p.ID == searchID; });
                searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Club>(this.fillSearchList<Club>), clubs);
            }
            else if (e.Argument is string)
            {
                string search = (string)e.Argument;
                // Full name and short name are joined with a space so a pattern can match either
                // one; FC matches a club whose short name contains FC even when its full name does
                // not.
                List<Club> clubs = fmDataContext.Clubs.FindAll(delegate(Club p) { return CompararStingsRegex(p.Name + " " + p.ShortName, search); });
                searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Club>(this.fillSearchList<Club>), clubs);
            }
        }

        /// <summary>
        /// Handles the DoWork event of the workerSearchCompetitions control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        private void workerSearchCompetitions_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e.Argument is int)
            {
                int searchID = (int)e.Argument;
                List<League> clubs = fmDataContext.Competitions.FindAll(delegate(League p) { return p.ID == searchID; });
                searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<League>(this.fillSearchList<League>), clubs);
            }
            else if (e.Argument is string)
            {
                string search = (string)e.Argument;
                // Competitions are matched on Name alone.
                List<League> clubs = fmDataContext.Competitions.FindAll(delegate(League c) { return CompararStingsRegex(c.Name, search); });
                searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<League>(this.fillSearchList<League>), clubs);
            }
        }

        /// <summary>
        /// Handles the DoWork event of the workerSearchNations control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        private void workerSearchNations_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e.Argument is int)
            {
                int searchID = (int)e.Argument;
                // Nations come from the Countries collection and are matched on ID or Name.
                List<Nation> clubs = fmDataContext.Countries.FindAll(delegate(Nation p) { return p.ID == searchID; });
                searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Nation>(this.fillSearchList<Nation>), clubs);
            }
            else if (e.Argument is string)
            {
                string search = (string)e.Argument;
                List<Nation> clubs = fmDataContext.Countries.FindAll(delegate(Nation c) { return CompararStingsRegex(c.Name, search); });
                searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Nation>(this.fillSearchList<Nation>), clubs);
            }
        }

        /// <summary>
        /// Handles the DoWork event of the workerSearchCities control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        private void workerSearchCities_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e.Argument is int)
            {
                int searchID = (int)e.Argument;
                List<City> clubs = fmDataContext.Cities.FindAll(delegate(City p) { return p.ID == searchID; });
                searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<City>(this.fillSearchList<City>), clubs);
            }
            else if (e.Argument is string)
            {
                string search = (string)e.Argument;
                // Cities are matched on Name alone.
                List<City> clubs = fmDataContext.Cities.FindAll(delegate(City c) { return CompararStingsRegex(c.Name, search); });
                searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<City>(this.fillSearchList<City>), clubs);
            }
        }

        /// <summary>
        /// Handles the DoWork event of the workerSearchStaff control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
        private void workerSearchStaff_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e.Argument is int)
            {
                int searchID = (int)e.Argument;
                List<Staff> staffFound = fmDataContext.NonPlayingStaff.FindAll(delegate(Staff p) { return p.ID == searchID; });
                searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Staff>(this.fillSearchList<Staff>), staffFound);
            }
            else if (e.Argument is string)
            {
                string search = (string)e.Argument;

                // First, last and nick names are joined with spaces, so a pattern such as "an Sm"
                // can span the gap between the first and last name.
                List<Staff> staffFound = fmDataContext.NonPlayingStaff.FindAll(delegate(Staff p) { return CompararStingsRegex(p.FirstName + " " + p.LastName + " " + p.Nickname, search); });
                searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Staff>(this.fillSearchList<Staff>), staffFound);
            }
        }

        /// <summary>
        /// Determines whether [is match regex] [the specified search] when compared with the text.
        /// </summary>
        /// <param name="search">The search.</param>
        /// <param name="txt">The TXT.</param>
        /// <returns>
        /// 	<c>true</c> if [is match regex] [the specified search]; otherwise, <c>false</c>.
        /// </returns>
        private static bool CompararStingsRegex(string search, string txt)
        {
            // The first parameter is the input and the second the pattern, whatever their names
            // say: callers pass the object's name first and the typed text second. The pattern may
            // match anywhere in the input, ignoring case. An invalid pattern such as ( throws
            // ArgumentException, which BackgroundWorker catches and passes to the completion
            // handler as the error.
            if (Regex.IsMatch(search, txt, RegexOptions.IgnoreCase))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Used with delegates to fill the Search List
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="r"></param>
        public void fillSearchList<T>(List<T> r)
        {
            try
            {
                // Runs on the UI thread through Invoke; when the search frame currently holds some
                // other page, the results are dropped silently.
                if (searchLoader.Content is searchPage)
                    (searchLoader.Content as searchPage).addItem<T>(r);
            }
            catch (Exception exp)
            {
                MessageBox.Show("FillSearchList Error - " + exp.Message);
            }
        }

        #endregion

        #region Swap
        private void MenuSwapClubJob_Click(object sender, RoutedEventArgs e)
        {
            // Opens the swap dialog for one staff member's club job. The cast to Staff holds
            // because this item exists only in the staff context menu, which is attached when the
            // selected item is Staff.
            if (listSearchItems.SelectedItem != null)
            {
                Staff toSwap = (Staff)listSearchItems.SelectedItem;

                // The swap is offered for a staff member with a contract or with only a team
                // assignment.
                if (toSwap.HasContract || toSwap.Team != null)
                {
                    wnd_Swap window = new wnd_Swap();

                    window.load(toSwap.Contract.JobType, WelnoRia.windows.wnd_Swap.PersonType.Staff, toSwap, false);

                    window.lblInfo.Content = getString("/MainWindow/Swap/SwapStaffSearch/@Name");
                    window.lblTitle.Content = getString("/MainWindow/Swap/SwapStaff/@Name");

                    // ShowDialog().Value is true when the dialog was accepted; isGamer then
                    // triggers the extra message about a gamer's job.
                    if (window.ShowDialog().Value)
                        if (window.isGamer)
                            MessageBox.Show(getString("/MainWindow/Swap/GamerJobSwapped/@Name"));
                }
            }
        }

        private void MenuSwapNationalJob_Click(object sender, RoutedEventArgs e)
        {
            if (listSearchItems.SelectedItem != null)
            {
                Staff toSwap = (Staff)listSearchItems.SelectedItem;

                wnd_Swap window = new wnd_Swap();

                window.lblInfo.Content = getString("/MainWindow/Swap/SwapStaffSearch/@Name");
                window.lblTitle.Content = getString("/MainWindow/Swap/SwapStaff/@Name");

                // The national variant passes NationJob and true, where the club variant passes
                // the contract's job type and false.
                window.load(toSwap.NationJob, WelnoRia.windows.wnd_Swap.PersonType.Staff, toSwap, true);

                if (window.ShowDialog().Value)
                    if (window.isGamer)
                        MessageBox.Show(getString("/MainWindow/Swap/GamerJobSwapped/@Name"));
            }
        }
        #endregion

        #region WindowButtons
        /// <summary>
        /// Shows the object that is currently active in the game
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button2_Click(object sender, RoutedEventArgs e)
        {
            // Opens whatever object fmDataContext reports as active in the game through the same
            // path a search selection uses; nothing happens when ActiveObject is null.
            if (gameLoaded)
            {
                if (fmDataContext.ActiveObject != null)
                    processAndFillTreeView(fmDataContext.ActiveObject);
            }
            else
            {
                MessageBox.Show("First you have to press the Load Game Button!", "FMRTE", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// Shows the settings page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOptions_Click(object sender, RoutedEventArgs e)
        {
            // Change Tree View to the Options page
            changeTreeViewXPath("d");
        }

        /// <summary>
        /// Opens the FMRTE site with default browser
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDonate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Process.Start with a web address hands it to the shell's default handler;
                // failures such as no registered browser are swallowed without a message.
                Process.Start("http://www.fmrte.example/");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the FMRTE site with default browser
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHomePage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start("http://www.fmrte.example/");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the FMRTE forum with default browser
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOnlineHelp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Process.Start("http://forum.fmrte.example/");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows the page with the list of future transfers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShowFutureTransfers_Click(object sender, RoutedEventArgs e)
        {
            // Both list views build a single-node tree whose node is selected at once, so the page
            // opens immediately.
            if (gameLoaded)
                changeTreeViewXPath("future_transfer_list");
            else
                MessageBox.Show(getString("/MainWindow/Common/GameNotLoaded/@Name"), getString("/MainWindow/Common/Information/@Name"), MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Shows the page with the list of players that are going to retire
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShowRetirements_Click(object sender, RoutedEventArgs e)
        {
            if (gameLoaded)
                changeTreeViewXPath("retire_list");
            else
                MessageBox.Show(getString("/MainWindow/Common/GameNotLoaded/@Name"), getString("/MainWindow/Common/Information/@Name"), MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// The FM filter
        /// </summary>
        public static wnd_serach wnd;



        /// <summary>
        /// Opens up the filter window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFilter_Click(object sender, RoutedEventArgs e)
        {
            if (gameLoaded)
            {
                // wnd is static and created once, so the filter window and its state persist
                // between clicks and can be reached from other classes as mainWindow.wnd.
                if (wnd == null)
                    wnd = new wnd_serach();

                wnd.ShowWind();
            }
            else
            {
                MessageBox.Show(getString("/MainWindow/Common/GameNotLoaded/@Name"), getString("/MainWindow/Common/Information/@Name"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        /// <summary>
        /// The FM mass edit
        /// </summary>
        private wnd_massChanges wndMassEdit;

        /// <summary>
        /// Opens up the window to do tasks to multiple Object list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMassEdit_Click(object sender, RoutedEventArgs e)
        {
            if (gameLoaded)
            {
                // The mass-edit window is created on first use and reused for the lifetime of this
                // main window.
                if (wndMassEdit == null)
                    wndMassEdit = new wnd_massChanges();

                wndMassEdit.ShowWind();
            }
            else
            {
                MessageBox.Show(getString("/MainWindow/Common/GameNotLoaded/@Name"), getString("/MainWindow/Common/Information/@Name"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        #endregion
        #region Close Buttons
        /// <summary>
        /// Closes the mainWindow
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Stores the window with tips for later use when using other windows
        /// </summary>
        private windowToolTips notesWindow = null;

        /// <summary>
        /// Opens up the Notes Window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOnlineNews_Click(object sender, RoutedEventArgs e)
        {
            // notesWindow exists only when the two-day check started a fetch during this session;
            // otherwise, or when no notes arrived, the button does nothing.
            if (notesWindow != null && notesWindow.hasNotes())
                notesWindow.Show();
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // Shutdown below ends the whole application, so the notes window is closed first, and
            // the non-modal filter and mass-edit windows end with the application.
            if (notesWindow != null)
                notesWindow.Close();

            Application.Current.Shutdown();
        }

        #endregion

        #region MiniFMRTE
        private Process miniFMRTE = null;
        private void btnMiniFMRTE_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Toggles a companion executable in the program folder: the first click starts it
                // if the file exists, the next asks its main window to close and releases the
                // Process handle.
                if (miniFMRTE == null)
                {
                    if (File.Exists(AppDomain.CurrentDomain.BaseDirectory + "/mini-FMRTE.exe"))
                        miniFMRTE = Process.Start(AppDomain.CurrentDomain.BaseDirectory + "/mini-FMRTE.exe");
                    else
                        MessageBox.Show("Mini-FMRTE.exe is Missing, FMRTE cannot start mini FMRTE.");
                }
                else
                {
                    // CloseMainWindow only posts a close request and returns without waiting;
                    // Close then frees the handle without ending the other process. If the user
                    // already closed it, HasExited is true, only the handle is released, and the
                    // next click starts it again.
                    if (!miniFMRTE.HasExited)
                        miniFMRTE.CloseMainWindow();

                    miniFMRTE.Close();
                    miniFMRTE = null;
                }
            }
            catch (Exception exp)
            {
                createErrorLog(exp);
            }
        }
        #endregion
        #region Shortlists Menu
        /// <summary>
        /// The actions manager window
        /// </summary>
        private wndActionsManager windowActionsManager;

        /// <summary>
        /// Opened up the preset manager
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btmPresetManager_Click(object sender, RoutedEventArgs e)
        {
            if (gameLoaded)
            {
                // The field is nulled after every dialog, so each click creates a new manager
                // window.
                if (windowActionsManager == null)
                    windowActionsManager = new wndActionsManager();

                windowActionsManager.load();
                // A true result from the dialog rebuilds the Favorites menu so that changed
                // presets appear there.
                if (windowActionsManager.ShowDialog().Value)
                    createFavoritesMenu();
                windowActionsManager = null;
            }
            else
            {
                MessageBox.Show(getString("/MainWindow/Common/GameNotLoaded/@Name"), getString("/MainWindow/Common/Information/@Name"), MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }
        #endregion
        #region Context Menus for Players
        /// <summary>
        /// The player context menu
        /// </summary>
        private ContextMenu playerContextMenu;

        /// <summary>
        /// The last changed player context menu_ shortlists count
        /// </summary>
        int lastPlayerContextMenuShortlists = 0;

        /// <summary>
        /// Creates the Context Menu to be used with Players
        /// </summary>
        private void createPlayersContextMenu()
        {
            // Records the shortlist count this menu was built with, or -1 when there is no list,
            // so listSearchItems_ContextMenuOpening rebuilds the menu only when the count has
            // changed; renaming a list without changing the count keeps the old entries.
            if (FMRTESettings.Config.Shortlists != null)
            {
                this.lastPlayerContextMenuShortlists = FMRTESettings.Config.Shortlists.Count;
            }
            else
            {
                this.lastPlayerContextMenuShortlists = -1;
            }

            // A new menu replaces the previous one on every build, so handlers attached to old
            // items do not accumulate.
            playerContextMenu = new ContextMenu();

            MenuItem menuCopyNameClipBoard = new MenuItem();
            menuCopyNameClipBoard.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyName_Click));
            menuCopyNameClipBoard.Header = getString("/MainWindow/Menus/CopyToClipBoard/@Name");
            playerContextMenu.Items.Add(menuCopyNameClipBoard);

            menuCopyNameClipBoard = new MenuItem();
            menuCopyNameClipBoard.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyID_Click));
            menuCopyNameClipBoard.Header = "Copy Unique ID to Clipboard";
            playerContextMenu.Items.Add(menuCopyNameClipBoard);

            playerContextMenu.Items.Add(new Separator());

            // The history-point item calls MenuNewHistoryPoint_Click, which saves one history
            // entry for each selected player.
            MenuItem menuHistoryPoint = new MenuItem();
            menuHistoryPoint.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuNewHistoryPoint_Click));
            menuHistoryPoint.Header = getString("/MainWindow/HistoryPoints/NewHistoryPoint/@Name");
            playerContextMenu.Items.Add(menuHistoryPoint);
            playerContextMenu.Items.Add(new Separator());

            MenuItem menuAddToShortlist = new MenuItem();
            menuAddToShortlist.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToNewShortlist_Click));
            menuAddToShortlist.Header = getString("/MainWindow/Shortlists/AddToNew/@Name");
            playerContextMenu.Items.Add(menuAddToShortlist);

            menuAddToShortlist = new MenuItem();
            menuAddToShortlist.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToExistingShortlist_Click));
            menuAddToShortlist.Header = getString("/MainWindow/Shortlists/AddToExisting/@Name");
            playerContextMenu.Items.Add(menuAddToShortlist);

            // Without any shortlist the menu ends here, so both the recent-lists submenu and the
            // Presets submenu are left out, even when player presets exist.
            if (FMRTESettings.Config.Shortlists == null || FMRTESettings.Config.Shortlists.Count <= 0)
                return;

            menuAddToShortlist = new MenuItem();
            menuAddToShortlist.Header = getString("/MainWindow/Shortlists/RecentlyUsed/@Name");
            // The separator is added at once, while the recent-lists submenu itself is appended
            // only after its children are filled.
            playerContextMenu.Items.Add(new Separator());

            foreach (string listLoc in FMRTESettings.Config.Shortlists)
            {
                // Lists whose name cannot be read come back with an empty name and are skipped;
                // Tag keeps the list's location for MenuPlayerAddToShortList.
                string temp = shortlists.readShortlistName(listLoc);
                if (temp != "")
                {
                    MenuItem addingMenu = new MenuItem();
                    addingMenu.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerAddToShortList));
                    addingMenu.Header = getString("/MainWindow/Shortlists/AddTo/@Name") + " " + temp;
                    addingMenu.Tag = listLoc;
                    menuAddToShortlist.Items.Add(addingMenu);
                }
            }
            playerContextMenu.Items.Add(menuAddToShortlist);

            // Only presets aimed at players are listed here, whereas the Favorites menu lists
            // every registered preset.
            Dictionary<string, List<string>> categories = ActionManager.listRegisteredCommandsWithCategory(DestinationType.Player);

            if (categories.Count > 0)
            {
                MenuItem mCategory = new MenuItem();
                mCategory.Header = getString("/MainWindow/PresetManager/ContextMenu/Presets/@Name");

                foreach (string category in categories.Keys)
                {
                    List<string> actions = null;
                    if (categories.TryGetValue(category, out actions))
                    {
                        MenuItem mReadedCategory = new MenuItem();
                        mReadedCategory.Header = category;

                        foreach (string preset in actions)
                        {
                            MenuItem toRan = new MenuItem();
                            // Apply presets act on the items selected in the search list, while
                            // the Favorites menu's Run entries get no selection.
                            toRan.Header = getString("/MainWindow/PresetManager/ContextMenu/Apply/@Name") + preset;
                            toRan.Tag = preset;
                            toRan.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerApplyCommand));

                            mReadedCategory.Items.Add(toRan);
                        }

                        mCategory.Items.Add(mReadedCategory);
                    }
                }

                playerContextMenu.Items.Add(new Separator());
                playerContextMenu.Items.Add(mCategory);
            }
        }
        #endregion
        #region Context Menus for Staff
        /// <summary>
        /// Apply Commands to Staff
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuStaffApplyCommand(object sender, RoutedEventArgs e)
        {
            FMRTE_Framework.Converters.Common.MenuStaffApplyCommand(listSearchItems, e);
        }
        #endregion
        #region FavoritesMenu
        /// <summary>
        /// Shows the gamer clicked.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void FavoriteMenuShowGamerProfile(object sender, RoutedEventArgs e)
        {
            // Turns the stored address back into a Gamer; processAndFillTreeView routes Gamer
            // through the Staff branch by its type name.
            int t = (int)((MenuItem)e.Source).Tag;
            processAndFillTreeView(new Gamer(t));
        }

        /// <summary>
        /// Shows the first team of the nation.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void FavoriteMenuShowNation(object sender, RoutedEventArgs e)
        {
            // Builds a Nation from the stored address and shows the nation tree.
            int t = (int)((MenuItem)e.Source).Tag;
            processAndFillTreeView(new Nation(t));
        }

        /// <summary>
        /// Shows the team of the gamer.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void FavoriteMenuShowClub(object sender, RoutedEventArgs e)
        {
            // Builds a Club from the stored address and shows the club tree.
            int t = (int)((MenuItem)e.Source).Tag;
            processAndFillTreeView(new Club(t));
        }

        /// <summary>
        /// Menus the player run command.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void MenuPlayerRunCommand(object sender, RoutedEventArgs e)
        {
            // Runs the preset by name only; doActions receives the name from Tag and no list
            // selection.
            string file = (string)((MenuItem)e.Source).Tag;
            ActionManager.doActions(file);
        }

        /// <summary>
        /// Applies the clicked preset to the selected items.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void MenuPlayerApplyCommand(object sender, RoutedEventArgs e)
        {
            // Hands the search list and the event, whose source item carries the preset name in
            // Tag, to the shared apply routine.
            FMRTE_Framework.Converters.Common.MenuPlayerApplyCommand(listSearchItems, e);
        }

        /// <summary>
        /// Menus the player add to short list.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void MenuPlayerAddToShortList(object sender, RoutedEventArgs e)
        {
            FMRTE_Framework.Converters.Common.MenuPlayerAddToShortList(listSearchItems, e);
        }

        /// <summary>
        /// Menus the add to existing shortlist_ click.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void MenuAddToExistingShortlist_Click(object sender, RoutedEventArgs e)
        {
            FMRTE_Framework.Converters.Common.MenuAddToExistingShortlist_Click(listSearchItems);
        }

        /// <summary>
        /// Menus the new history point_ click.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void MenuNewHistoryPoint_Click(object sender, RoutedEventArgs e)
        {
            // Saves a history entry for each selected player and sets the same status text once
            // per player.
            if (listSearchItems.SelectedItems == null)
                return;

            foreach (Player player in listSearchItems.SelectedItems)
            {
                HistoryIO.SavePlayerHistory(player);

                // MainWindow is normally this window, so the message lands in this window's own
                // status label.
                if (Application.Current.MainWindow is mainWindow)
                {
                    mainWindow mW = (mainWindow)Application.Current.MainWindow;
                    mW.statusLabel.Content = getString("/MainWindow/HistoryPoints/SaveMessage/@Name");
                }
            }
        }

        /// <summary>
        /// Adds items to new shortlist
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuAddToNewShortlist_Click(object sender, RoutedEventArgs e)
        {
            FMRTE_Framework.Converters.Common.MenuAddToNewShortlist_Click(listSearchItems);
        }

        /// <summary>
        /// Copies the player name to clipboard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuCopyName_Click(object sender, RoutedEventArgs e)
        {
            if (listSearchItems.SelectedItem == null)
                return;

            // Uses SelectedItem, the first selected entry, even when several are selected;
            // Clipboard.SetText throws when another process holds the clipboard, and nothing here
            // catches it.
            object selectedItem = listSearchItems.SelectedItem;

            if (selectedItem is Player)
            {
                Player player = (Player)selectedItem;
                Clipboard.SetText(player.DisplayedName);
            }
            else if (selectedItem is Staff)
            {
                Staff staff = (Staff)selectedItem;
                Clipboard.SetText(staff.DisplayedName);
            }
        }

        private void MenuCopyID_Click(object sender, RoutedEventArgs e)
        {
            if (listSearchItems.SelectedItem == null)
                return;

            object selectedItem = listSearchItems.SelectedItem;

            if (selectedItem is Player)
            {
                Player player = (Player)selectedItem;
                // Players copy UID and staff copy ID, the same fields the ID search matches, so a
                // copied number pasted into the search box and confirmed with Enter finds the same
                // person again.
                Clipboard.SetText(player.UID + "");
            }
            else if (selectedItem is Staff)
            {
                Staff staff = (Staff)selectedItem;
                Clipboard.SetText(staff.ID + "");
            }
        }

        /// <summary>
        /// Copies the player name to clipboard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuCopyNameStaff_Click(object sender, RoutedEventArgs e)
        {
            if (listSearchItems.SelectedItem != null)
            {
                // Copy handler wired into the staff context menu; it handles both types the same
                // way the player version does.
                object selectedItem = listSearchItems.SelectedItem;

                if (selectedItem is Player)
                {
                    Player player = (Player)selectedItem;
                    Clipboard.SetText(player.DisplayedName);
                }
                else if (selectedItem is Staff)
                {
                    Staff staff = (Staff)selectedItem;
                    Clipboard.SetText(staff.DisplayedName);
                }
            }
        }
        #endregion

        #region ContextMenus
        /// <summary>
        /// Creates the context menu to be used with staff members
        /// </summary>
        private void createStaffContextMenu()
        {
            // Builds the staff menu once per Load Game. The two swap items are kept in nationalJob
            // and clubJob so their headers and visibility can be set for each selection just
            // before the menu opens.
            staffContextMenu = new ContextMenu();

            MenuItem menuCopyNameClipBoard = new MenuItem();
            menuCopyNameClipBoard.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyNameStaff_Click));
            menuCopyNameClipBoard.Header = getString("/MainWindow/Menus/CopyToClipBoard/@Name");
            staffContextMenu.Items.Add(menuCopyNameClipBoard);

            staffContextMenu.Items.Add(new Separator());

            // Headers of the two swap items are left empty here; listStaff_ContextMenuOpening
            // writes them before every showing.
            nationalJob = new MenuItem();
            nationalJob.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuSwapNationalJob_Click));
            staffContextMenu.Items.Add(nationalJob);

            clubJob = new MenuItem();
            clubJob.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuSwapClubJob_Click));
            staffContextMenu.Items.Add(clubJob);

            // Only presets aimed at staff are listed here.
            Dictionary<string, List<string>> categories = ActionManager.listRegisteredCommandsWithCategory(DestinationType.Staff);

            if (categories.Count > 0)
            {
                MenuItem mCategory = new MenuItem();
                mCategory.Header = getString("/MainWindow/PresetManager/ContextMenu/Presets/@Name");

                foreach (string category in categories.Keys)
                {
                    List<string> actions = null;
                    if (categories.TryGetValue(category, out actions))
                    {
                        MenuItem mReadedCategory = new MenuItem();
                        mReadedCategory.Header = category;

                        foreach (string preset in actions)
                        {
                            MenuItem toRan = new MenuItem();
                            toRan.Header = getString("/MainWindow/PresetManager/ContextMenu/Apply/@Name") + preset;
                            toRan.Tag = preset;
                            // Staff presets are wired to MenuStaffApplyCommand, which hands the
                            // search list to the shared apply routine for staff.
                            toRan.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuStaffApplyCommand));

                            mReadedCategory.Items.Add(toRan);
                        }

                        mCategory.Items.Add(mReadedCategory);
                    }
                }

                staffContextMenu.Items.Add(new Separator());
                staffContextMenu.Items.Add(mCategory);
            }
        }

        /// <summary>
        /// The staff context menu
        /// </summary>
        ContextMenu staffContextMenu = new ContextMenu();
        #endregion
        #region Swap
        /// <summary>
        /// The clubJob field
        /// </summary>
        private MenuItem clubJob;
        /// <summary>
        /// The nationalJob field
        /// </summary>
        private MenuItem nationalJob;
        #endregion
        #region List Staff
        /// <summary>
        /// Updates the context menu before show when you right-click a staff item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listStaff_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // With several items selected both swap entries are hidden, since a swap acts on one
            // person. Otherwise SelectedItem is cast to Staff, which holds because this is only
            // called when the selected item is Staff.
            if (listSearchItems.SelectedItems.Count > 1)
            {
                nationalJob.Visibility = Visibility.Collapsed;
                clubJob.Visibility = Visibility.Collapsed;
            }
            else
            {
                Staff staff = (Staff)listSearchItems.SelectedItem;

                // The national entry appears only when the staff member has a national team, and
                // its header ends with that team's text in brackets.
                if (staff.NationalTeam != null)
                {
                    nationalJob.Visibility = Visibility.Visible;
                    nationalJob.Header = getString("/MainWindow/Menus/SwapNationalTeamJob/@Name") + " (" + staff.NationalTeam + ")";
                }
                else
                {
                    nationalJob.Visibility = Visibility.Collapsed;
                }

                // The club entry appears for a contract or for a bare team assignment; both
                // branches build the same header from staff.Team.
                if (staff.HasContract)
                {
                    clubJob.Visibility = Visibility.Visible;
                    clubJob.Header = getString("/MainWindow/Menus/SwapClubJob/@Name") + " (" + staff.Team + ")";
                }
                else if (staff.Team != null)
                {
                    clubJob.Visibility = Visibility.Visible;
                    clubJob.Header = getString("/MainWindow/Menus/SwapClubJob/@Name") + " (" + staff.Team + ")";
                }
                else
                {
                    clubJob.Visibility = Visibility.Collapsed;
                }
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the left TreeView for the given view tag
        /// </summary>
        /// <param name="tag"></param>
        private void changeTreeViewXPath(string tag)
        {
            // Rebuilds the left tree for one view tag: x intro, d options, p player, ps
            // player-staff, s staff, c club, n nation, l league, city, and two list views. Leaves
            // carry a Tag naming a page class, either a plain string or a KeyValuePair of page
            // name and integer; group nodes carry none. Object views read left_treeView.Tag as the
            // object's address, so processAndFillTreeView sets it before calling here. Selecting a
            // leaf raises left_treeView_SelectedItemChanged, which opens the page.
            try
            {
                // The clickable nation and club links show by default; only the views that
                // describe no game object hide them.
                gridClicableInfo.Visibility = Visibility.Visible;
                // The root is created expanded so its children are visible as soon as it is added
                // to the tree.
                TreeViewItem item = new TreeViewItem();
                item.IsExpanded = true;

                switch (tag)
                {
                    case "retire_list":
                        gridClicableInfo.Visibility = Visibility.Collapsed;
                        left_treeView.Items.Clear();

                        // Styles come from the skin's merged dictionary; a skin without
                        // LeftTreeView_Style yields null and the nodes use the default look.
                        item.Style = (Style)Application.Current.TryFindResource("LeftTreeView_Style");
                        item.Header = getString("/MainWindow/Attributes/RetireDates/@Name"); //"Retirements";
                        item.Tag = "retire_list";
                        // Selecting the only node raises SelectedItemChanged, whose string Tag
                        // opens the retirements page directly.
                        item.IsSelected = true;
                        left_treeView.Items.Add(item);
                        break;
                    case "future_transfer_list":
                        gridClicableInfo.Visibility = Visibility.Collapsed;
                        left_treeView.Items.Clear();

                        item.Style = (Style)Application.Current.TryFindResource("LeftTreeView_Style");
                        item.Header = getString("/MainWindow/Attributes/FutureTransfer/@Name");
                        item.Tag = "future_transfer_list";
                        item.IsSelected = true;
                        left_treeView.Items.Add(item);
                        break;
                    case "d":
                        gridClicableInfo.Visibility = Visibility.Collapsed;
                        left_treeView.Items.Clear();

                        item.Style = (Style)Application.Current.TryFindResource("LeftTreeView_Style");
                        item.Header = getString("/MainWindow/TreeView/Settings/@Name");
                        left_treeView.Items.Add(item);

                        // This local wnd shadows the static filter-window field of the same name
                        // within the switch block.
                        TreeViewItem wnd = new TreeViewItem();
                        wnd.Style = item.Style;
                        wnd.Header = getString("/MainWindow/TreeView/Settings/General/@Name");
                        wnd.Tag = "wndSettings";
                        item.Items.Add(wnd);
                        // General settings is marked selected, so the settings view opens on that
                        // page.
                        SetSelectedItem(ref left_treeView, wnd);

                        wnd = new TreeViewItem();
                        wnd.Style = item.Style;
                        wnd.Header = getString("/MainWindow/TreeView/Settings/ClubSettings/@Name");
                        wnd.Tag = "wndClubSettings";
                        item.Items.Add(wnd);

                        wnd = new TreeViewItem();
                        wnd.Style = item.Style;
                        wnd.Header = getString("/MainWindow/Filter/Settings/@Name");
                        wnd.Tag = "wndFilterOptions";
                        item.Items.Add(wnd);

                        TreeViewItem subMenu = new TreeViewItem();
                        subMenu.Style = item.Style;
                        subMenu.Header = getString("/MainWindow/Attributes/PlayerRating/Settings/@Name");


                        TreeViewItem subSubMenu = new TreeViewItem();
                        subSubMenu.Style = item.Style;
                        subSubMenu.Header = getString("/MainWindow/Scout/GeneralPositions/Overview/GoalKeeper/@Name");
                        // Rating-settings leaves share one page and pass a position index as the
                        // extra integer, in the order listed: goalkeeper 0 up to target striker
                        // 10. The copy written into extraArgument here is overwritten from the
                        // node's Tag when the node is selected.
                        subSubMenu.Tag = extraArgument = new KeyValuePair<string, int>("rating_settings", 0);
                        subMenu.Items.Add(subSubMenu);

                        subSubMenu = new TreeViewItem();
                        subSubMenu.Style = item.Style;
                        subSubMenu.Header = getString("/MainWindow/Scout/GeneralPositions/Overview/Sweeper/@Name");
                        subSubMenu.Tag = extraArgument = new KeyValuePair<string, int>("rating_settings", 1);
                        subMenu.Items.Add(subSubMenu);

                        subSubMenu = new TreeViewItem();
                        subSubMenu.Style = item.Style;
                        subSubMenu.Header = getString("/MainWindow/Scout/GeneralPositions/Overview/CenterBack/@Name");
                        subSubMenu.Tag = extraArgument = new KeyValuePair<string, int>("rating_settings", 2);
                        subMenu.Items.Add(subSubMenu);

                        subSubMenu = new TreeViewItem();
                        subSubMenu.Style = item.Style;
                        subSubMenu.Header = getString("/MainWindow/Scout/GeneralPositions/Overview/FullBack/@Name");
                        subSubMenu.Tag = extraArgument = new KeyValuePair<string, int>("rating_settings", 3);
                        subMenu.Items.Add(subSubMenu);

                        subSubMenu = new TreeViewItem();
                        subSubMenu.Style = item.Style;
                        subSubMenu.Header = getString("/MainWindow/Scout/GeneralPositions/Overview/WingBack/@Name");
                        subSubMenu.Tag = extraArgument = new KeyValuePair<string, int>("rating_settings", 4);
                        subMenu.Items.Add(subSubMenu);

                        subSubMenu = new TreeViewItem();
                        subSubMenu.Style = item.Style;
                        subSubMenu.Header = getString("/MainWindow/Scout/GeneralPositions/Overview/DefensiveMidfielder/@Name");
                        subSubMenu.Tag = extraArgument = new KeyValuePair<string, int>("rating_settings", 5);
                        subMenu.Items.Add(subSubMenu);

                        subSubMenu = new TreeViewItem();
                        subSubMenu.Style = item.Style;
                        subSubMenu.Header = getString("/MainWindow/Scout/GeneralPositions/Overview/Midfielder/@Name");
                        subSubMenu.Tag = extraArgument = new KeyValuePair<string, int>("rating_settings", 6);
                        subMenu.Items.Add(subSubMenu);

                        subSubMenu = new TreeViewItem();
                        subSubMenu.Style = item.Style;
                        subSubMenu.Header = getString("/MainWindow/Scout/GeneralPositions/Overview/AtackingMidfielder/@Name");
                        subSubMenu.Tag = extraArgument = new KeyValuePair<string, int>("rating_settings", 7);
                        subMenu.Items.Add(subSubMenu);

                        subSubMenu = new TreeViewItem();
                        subSubMenu.Style = item.Style;
                        subSubMenu.Header = getString("/MainWindow/Scout/GeneralPositions/Overview/Winger/@Name");
                        subSubMenu.Tag = extraArgument = new KeyValuePair<string, int>("rating_settings", 8);
                        subMenu.Items.Add(subSubMenu);

                        subSubMenu = new TreeViewItem();
                        subSubMenu.Style = item.Style;
                        subSubMenu.Header = getString("/MainWindow/Scout/GeneralPositions/Overview/FastStriker/@Name");
                        subSubMenu.Tag = extraArgument = new KeyValuePair<string, int>("rating_settings", 9);
                        subMenu.Items.Add(subSubMenu);

                        subSubMenu = new TreeViewItem();
                        subSubMenu.Style = item.Style;
                        subSubMenu.Header = getString("/MainWindow/Scout/GeneralPositions/Overview/TargetStriker/@Name");
                        subSubMenu.Tag = extraArgument = new KeyValuePair<string, int>("rating_settings", 10);
                        subMenu.Items.Add(subSubMenu);

                        item.Items.Add(subMenu);

                        subMenu = new TreeViewItem();
                        subMenu.Style = item.Style;
                        subMenu.Header = getString("/MainWindow/WonderKidGenerator/@Name", "Wonder Kid Generator");

                        subSubMenu = new TreeViewItem();
                        subSubMenu.Style = item.Style;
                        subSubMenu.Header = getString("/MainWindow/WonderKidGenerator/Probabilities/@Name", "Probabilities");
                        // Plain string tags open the Wonder Kid probability and attribute pages
                        // without an extra argument.
                        subSubMenu.Tag = "wonderKidProbabilitiesSettings";
                        subMenu.Items.Add(subSubMenu);

                        subSubMenu = new TreeViewItem();
                        subSubMenu.Style = item.Style;
                        subSubMenu.Header = getString("/MainWindow/WonderKidGenerator/Attributes/@Name", "Attributes");
                        subSubMenu.Tag = "wonderKidAttributesSettings";
                        subMenu.Items.Add(subSubMenu);

                        item.Items.Add(subMenu);

                        break;
                    case "ps":
                        // The player-staff view mixes player pages (information, contract,
                        // positions, scouting) with staff pages (coach attributes, rating) for the
                        // same address, and adds no conditional nodes.
                        left_treeView.Items.Clear();

                        item.Style = (Style)Application.Current.TryFindResource("LeftTreeView_Style");
                        item.Header = getString("/MainWindow/TreeView/Player/@Name");
                        left_treeView.Items.Add(item);

                        TreeViewItem subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/TreeView/Player/Information/@Name");
                        subItem.Tag = "player_information";
                        item.Items.Add(subItem);
                        // The information page is selected by default only when no last screen is
                        // remembered for PlayerStaff; otherwise showLastScreen, called after this
                        // method returns, selects the remembered node.
                        if (!lastScreen.ContainsKey(typeof(PlayerStaff)))
                            SetSelectedItem(ref left_treeView, subItem);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/TreeView/Staff/CoachAttributes/@Name");
                        subItem.Tag = "playerStaff_StaffAttributes";
                        item.Items.Add(subItem);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/Attributes/StaffRating/@Name");
                        subItem.Tag = "staff_rating";
                        item.Items.Add(subItem);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/TreeView/Player/Contract/@Name");
                        subItem.Tag = "player_contract";
                        item.Items.Add(subItem);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/TreeView/Player/Positions/@Name");
                        subItem.Tag = "player_positions";
                        item.Items.Add(subItem);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/TreeView/Player/ScoutInfo/@Name");

                        TreeViewItem subSubItem = new TreeViewItem();
                        subSubItem.Style = item.Style;
                        subSubItem.Header = getString("/MainWindow/TreeView/Player/GeneralRating/@Name");
                        subSubItem.Tag = "scout_generalPositions";
                        subItem.Items.Add(subSubItem);

                        subSubItem = new TreeViewItem();
                        subSubItem.Style = item.Style;
                        subSubItem.Header = getString("/MainWindow/TreeView/Player/PositionalRating/@Name");
                        subSubItem.Tag = "scout_positionalRating";
                        subItem.Items.Add(subSubItem);
                        item.Items.Add(subItem);

                        break;
                    case "s":
                        left_treeView.Items.Clear();

                        item.Style = (Style)Application.Current.TryFindResource("LeftTreeView_Style");
                        item.Header = getString("/MainWindow/TreeView/Staff/@Name");
                        left_treeView.Items.Add(item);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/TreeView/Staff/Information/@Name");
                        subItem.Tag = "staff_information";
                        item.Items.Add(subItem);
                        if (!lastScreen.ContainsKey(typeof(Staff)))
                            SetSelectedItem(ref left_treeView, subItem);


                        // Each conditional node builds a new Staff from the address in
                        // left_treeView.Tag and reads the game data at that moment; the int cast
                        // requires the Tag to hold the boxed int that processAndFillTreeView
                        // stored.
                        if (new Staff((int)left_treeView.Tag).HasContract)
                        {
                            subItem = new TreeViewItem();
                            subItem.Style = item.Style;
                            subItem.Header = getString("/MainWindow/TreeView/Staff/Contract/@Name");
                            subItem.Tag = "staff_contract";
                            item.Items.Add(subItem);
                        }

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/Attributes/StaffRating/@Name");
                        subItem.Tag = "staff_rating";
                        item.Items.Add(subItem);

                        // Relations and knowledge pages appear only when their totals are above
                        // zero, so a staff member with neither gets a shorter tree.
                        if (new Staff((int)left_treeView.Tag).RelationsTotal > 0)
                        {
                            subItem = new TreeViewItem();
                            subItem.Style = item.Style;
                            subItem.Header = getString("/MainWindow/Attributes/Relations/@Name");
                            subItem.Tag = "relations_screen";
                            item.Items.Add(subItem);
                        }

                        if (new Staff((int)left_treeView.Tag).KnowledgeTotal > 0)
                        {
                            subItem = new TreeViewItem();
                            subItem.Style = item.Style;
                            subItem.Header = getString("/MainWindow/Attributes/Knowledge/@Name");
                            subItem.Tag = "knowledge_screen";
                            item.Items.Add(subItem);
                        }

                        break;
                    case "l":
                        left_treeView.Items.Clear();

                        item.Style = (Style)Application.Current.TryFindResource("LeftTreeView_Style");
                        item.Header = getString("/MainWindow/Attributes/League/@Name");
                        left_treeView.Items.Add(item);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/Attributes/League/Information/@Name");
                        subItem.Tag = "league_information";
                        item.Items.Add(subItem);

                        // Leagues and cities have just an information page, selected unless a last
                        // screen is remembered for their type.
                        if (!lastScreen.ContainsKey(typeof(League)))
                            SetSelectedItem(ref left_treeView, subItem);
                        break;
                    case "city":
                        left_treeView.Items.Clear();

                        item.Style = (Style)Application.Current.TryFindResource("LeftTreeView_Style");
                        item.Header = getString("/MainWindow/Attributes/City/@Name");
                        left_treeView.Items.Add(item);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/Attributes/City/Information/@Name");
                        subItem.Tag = "city_information";
                        item.Items.Add(subItem);

                        if (!lastScreen.ContainsKey(typeof(City)))
                            SetSelectedItem(ref left_treeView, subItem);
                        break;
                    case "p":
                        left_treeView.Items.Clear();

                        item.Style = (Style)Application.Current.TryFindResource("LeftTreeView_Style");
                        item.Header = getString("/MainWindow/TreeView/Player/@Name");
                        left_treeView.Items.Add(item);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/TreeView/Player/Information/@Name");
                        subItem.Tag = "player_information";
                        item.Items.Add(subItem);
                        if (!lastScreen.ContainsKey(typeof(Player)))
                            SetSelectedItem(ref left_treeView, subItem);

                        // Contract and swap nodes both require a contract; a player without one
                        // gets neither.
                        if (new Player((int)left_treeView.Tag).HasContract)
                        {
                            subItem = new TreeViewItem();
                            subItem.Style = item.Style;
                            subItem.Header = getString("/MainWindow/TreeView/Player/Contract/@Name");
                            subItem.Tag = "player_contract";
                            item.Items.Add(subItem);

                            subItem = new TreeViewItem();
                            subItem.Style = item.Style;
                            subItem.Header = getString("/MainWindow/Swap/@Name");
                            subItem.Tag = "player_swap";
                            item.Items.Add(subItem);
                        }

                        // The future-transfer node appears only when the player's Transfer record
                        // reports itself valid.
                        if (new Player((int)left_treeView.Tag).Transfer.IsValid())
                        {
                            subItem = new TreeViewItem();
                            subItem.Style = item.Style;
                            subItem.Header = getString("/MainWindow/Attributes/FutureTransfer/@Name");
                            subItem.Tag = "future_transfer";
                            item.Items.Add(subItem);
                        }

                        // Transfer proposals appear when any entry in ObjectManager.TransfInfo
                        // refers to this player's UID; the lambda needs a player object, so one is
                        // built first into temp.
                        Player temp = new Player((int)left_treeView.Tag);
                        if (ObjectManager.TransfInfo.Exists(p => p.Player.UID == temp.UID))
                        {
                            subItem = new TreeViewItem();
                            subItem.Style = item.Style;
                            subItem.Header = getString("/MainWindow/TransferCenter/TransferProposal/@Name");
                            subItem.Tag = "transfer_proposals";
                            item.Items.Add(subItem);
                        }

                        // The retirement node appears when RetireDate is set.
                        if (new Player((int)left_treeView.Tag).RetireDate != null)
                        {
                            subItem = new TreeViewItem();
                            subItem.Style = item.Style;
                            subItem.Header = getString("/MainWindow/Attributes/RetireDates/@Name");
                            subItem.Tag = "player_retire";
                            item.Items.Add(subItem);
                        }

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/CloneCenter/@Name");
                        subItem.Tag = "clone_center";
                        item.Items.Add(subItem);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/TreeView/Player/Positions/@Name");
                        subItem.Tag = "player_positions";
                        item.Items.Add(subItem);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/Attributes/Player/PreferedMoves/@Name");
                        subItem.Tag = "player_preferedMoves";
                        item.Items.Add(subItem);

                        if (new Player((int)left_treeView.Tag).RelationsTotal > 0)
                        {
                            subItem = new TreeViewItem();
                            subItem.Style = item.Style;
                            subItem.Header = getString("/MainWindow/Attributes/Relations/@Name");
                            subItem.Tag = "relations_screen";
                            item.Items.Add(subItem);
                        }

                        // The languages node appears when ObjectManager.LanguagesSpoken holds an
                        // entry whose PlayerUsedAddress equals this player's AddressUsedInGame.
                        if (ObjectManager.LanguagesSpoken.Find(p => p.PlayerUsedAddress == new Player((int)left_treeView.Tag).AddressUsedInGame) != null)
                        {
                            subItem = new TreeViewItem();
                            subItem.Style = item.Style;
                            subItem.Header = getString("/MainWindow/Attributes/Languages/@Name");
                            subItem.Tag = "languages_spoken";
                            item.Items.Add(subItem);
                        }

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/TreeView/Player/ScoutInfo/@Name");

                        subSubItem = new TreeViewItem();
                        subSubItem.Style = item.Style;
                        subSubItem.Header = getString("/MainWindow/TreeView/Player/GeneralRating/@Name");
                        subSubItem.Tag = "scout_generalPositions";
                        subItem.Items.Add(subSubItem);

                        subSubItem = new TreeViewItem();
                        subSubItem.Style = item.Style;
                        subSubItem.Header = getString("/MainWindow/TreeView/Player/PositionalRating/@Name");
                        subSubItem.Tag = "scout_positionalRating";
                        subItem.Items.Add(subSubItem);
                        item.Items.Add(subItem);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/HistoryPoints/CreateHistoryPoint/@Name");

                        subSubItem = new TreeViewItem();
                        subSubItem.Style = item.Style;
                        subSubItem.Header = getString("/MainWindow/Attributes/TechnicalAttributes/@Name");
                        // History-point leaves open the same page with an attribute group number 1
                        // to 10 in the order listed, technical first and new positions last.
                        subSubItem.Tag = extraArgument = new KeyValuePair<string, int>("player_progress", 1);
                        subItem.Items.Add(subSubItem);

                        subSubItem = new TreeViewItem();
                        subSubItem.Style = item.Style;
                        subSubItem.Header = getString("/MainWindow/Attributes/GoalKeeperAttributes/@Name");
                        subSubItem.Tag = extraArgument = new KeyValuePair<string, int>("player_progress", 2);
                        subItem.Items.Add(subSubItem);

                        subSubItem = new TreeViewItem();
                        subSubItem.Style = item.Style;
                        subSubItem.Header = getString("/MainWindow/Attributes/MentalAttributes/@Name");
                        subSubItem.Tag = extraArgument = new KeyValuePair<string, int>("player_progress", 3);
                        subItem.Items.Add(subSubItem);

                        subSubItem = new TreeViewItem();
                        subSubItem.Style = item.Style;
                        subSubItem.Header = getString("/MainWindow/Attributes/PhysicalAttributes/@Name");
                        subSubItem.Tag = extraArgument = new KeyValuePair<string, int>("player_progress", 4);
                        subItem.Items.Add(subSubItem);

                        subSubItem = new TreeViewItem();
                        subSubItem.Style = item.Style;
                        subSubItem.Header = getString("/MainWindow/Attributes/HiddenAttributes/@Name");
                        subSubItem.Tag = extraArgument = new KeyValuePair<string, int>("player_progress", 5);
                        subItem.Items.Add(subSubItem);

                        subSubItem = new TreeViewItem();
                        subSubItem.Style = item.Style;
                        subSubItem.Header = getString("/MainWindow/Attributes/PersonalityAttributes/@Name");
                        subSubItem.Tag = extraArgument = new KeyValuePair<string, int>("player_progress", 6);
                        subItem.Items.Add(subSubItem);

                        subSubItem = new TreeViewItem();
                        subSubItem.Style = item.Style;
                        subSubItem.Header = getString("/MainWindow/PersonReputation/@Name");
                        subSubItem.Tag = extraArgument = new KeyValuePair<string, int>("player_progress", 7);
                        subItem.Items.Add(subSubItem);

                        subSubItem = new TreeViewItem();
                        subSubItem.Style = item.Style;
                        subSubItem.Header = getString("/MainWindow/PersonAbility/@Name");
                        subSubItem.Tag = extraArgument = new KeyValuePair<string, int>("player_progress", 8);
                        subItem.Items.Add(subSubItem);

                        subSubItem = new TreeViewItem();
                        subSubItem.Style = item.Style;
                        subSubItem.Header = getString("/MainWindow/Attributes/Positions/@Name");
                        subSubItem.Tag = extraArgument = new KeyValuePair<string, int>("player_progress", 9);
                        subItem.Items.Add(subSubItem);

                        subSubItem = new TreeViewItem();
                        subSubItem.Style = item.Style;
                        subSubItem.Header = getString("/MainWindow/Attributes/NewPositions/@Name");
                        subSubItem.Tag = extraArgument = new KeyValuePair<string, int>("player_progress", 10);
                        subItem.Items.Add(subSubItem);

                        item.Items.Add(subItem);

                        break;
                    case "c":
                        // The club is read from the stored address before the tree is cleared, and
                        // is then reused for the conditional nodes and team leaves.
                        Club club = new Club((int)left_treeView.Tag);
                        left_treeView.Items.Clear();

                        item.Style = (Style)Application.Current.TryFindResource("LeftTreeView_Style");
                        item.Header = getString("/MainWindow/TreeView/Club/@Name");
                        left_treeView.Items.Add(item);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/TreeView/Club/Information/@Name");
                        subItem.Tag = "club_information";
                        item.Items.Add(subItem);
                        if (!lastScreen.ContainsKey(typeof(Club)))
                            SetSelectedItem(ref left_treeView, subItem);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/KitsAndColours/@Name");
                        subItem.Tag = "club_kitsAndColours";
                        item.Items.Add(subItem);

                        // The finances node is offered only when the club's finances report
                        // themselves valid.
                        if (club.Finances.IsValid)
                        {
                            subItem = new TreeViewItem();
                            subItem.Style = item.Style;
                            subItem.Header = getString("/MainWindow/TreeView/Club/Finances/@Name");
                            subItem.Tag = "club_finances";
                            item.Items.Add(subItem);
                        }

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/TransferCenter/@Name");
                        subItem.Tag = "transfer_centre";
                        item.Items.Add(subItem);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/TreeView/Club/Teams/@Name");

                        // One leaf per team of the club, each tagged club_playersList with that
                        // team's memory address, so the same page is reused with a different extra
                        // argument for each team.
                        foreach (Team t in club.Teams)
                        {
                            subSubItem = new TreeViewItem();
                            subSubItem.Style = item.Style;

                            sbyte teamType = t.Type;
                            string teamName = "";

                            // Team labels come from a node named after the numeric team type, so
                            // type 2 reads /MainWindow/TreeView/Club/Team2/@Name; when that node
                            // is missing the unknown-team label is used instead, and only a label
                            // that exists but is empty leaves the header as the bare short name.
                            if ((teamName = getString("/MainWindow/TreeView/Club/Team" + teamType + "/@Name")) == "BAD LANG FILE")
                                teamName = getString("/MainWindow/TreeView/Club/TeamUnknown/@Name");

                            if (teamName.Length > 0)
                                subSubItem.Header = club.ShortName + " - " + teamName;
                            else
                                subSubItem.Header = club.ShortName;
                            subSubItem.Tag = new KeyValuePair<string, int>("club_playersList", t.MemoryAddress);


                            subItem.Items.Add(subSubItem);
                        }


                        item.Items.Add(subItem);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Tag = "club_TaticsRating";
                        subItem.Header = getString("/MainWindow/Tactics/@Name");
                        item.Items.Add(subItem);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/TreeView/Staff/@Name");
                        // The staff list receives 0 as its extra integer from the club view and 1
                        // from the nation view.
                        subItem.Tag = new KeyValuePair<string, int>("team_StaffList", 0);
                        item.Items.Add(subItem);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/Affiliations/@Name");
                        subItem.Tag = "club_affiliations";
                        item.Items.Add(subItem);

                        // The relations node is added only when the club's relations total is
                        // above zero.
                        if (new Club((int)left_treeView.Tag).RelationsTotal > 0)
                        {
                            subItem = new TreeViewItem();
                            subItem.Style = item.Style;
                            subItem.Header = getString("/MainWindow/Attributes/Relations/@Name");
                            subItem.Tag = "relations_screen";
                            item.Items.Add(subItem);
                        }
                        break;
                    case "n":
                        left_treeView.Items.Clear();

                        item.Style = (Style)Application.Current.TryFindResource("LeftTreeView_Style");
                        item.Header = getString("/MainWindow/Attributes/Nation/@Name");
                        left_treeView.Items.Add(item);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/TreeView/Club/Information/@Name");
                        subItem.Tag = "nation_information";
                        item.Items.Add(subItem);
                        if (!lastScreen.ContainsKey(typeof(Nation)))
                            SetSelectedItem(ref left_treeView, subItem);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = "Kits and Colours";
                        subItem.Tag = "club_kitsAndColours";
                        item.Items.Add(subItem);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/TreeView/Club/Teams/@Name");

                        // The nation's teams are read through a Club built from the nation's
                        // address, so the nation view lists them the same way the club view does.
                        Club firstTeam = new Club((int)left_treeView.Tag);

                        foreach (Team t in firstTeam.Teams)
                        {
                            subSubItem = new TreeViewItem();
                            subSubItem.Style = item.Style;

                            sbyte teamType = t.Type;
                            string teamName = "";

                            if ((teamName = getString("/MainWindow/TreeView/Club/Team" + teamType + "/@Name")) == "BAD LANG FILE")
                                teamName = getString("/MainWindow/TreeView/Club/TeamUnknown/@Name");

                            if (teamName.Length > 0)
                                subSubItem.Header = firstTeam.ShortName + " - " + teamName;
                            else
                                subSubItem.Header = firstTeam.ShortName;
                            subSubItem.Tag = new KeyValuePair<string, int>("club_playersList", t.MemoryAddress);


                            subItem.Items.Add(subSubItem);
                        }

                        item.Items.Add(subItem);

                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/TreeView/Staff/@Name");
                        // Extra integer 1 here, against 0 in the club view.
                        subItem.Tag = new KeyValuePair<string, int>("team_StaffList", 1);
                        item.Items.Add(subItem);

                        break;
                    // Intro view: it also hides the clickable links and selects the editor
                    // information page.
                    case "x":
                        gridClicableInfo.Visibility = Visibility.Collapsed;
                        left_treeView.Items.Clear();

                        item.Style = (Style)Application.Current.TryFindResource("LeftTreeView_Style");

                        item.Style = (Style)Application.Current.TryFindResource("LeftTreeView_Style");
                        item.Header = getString("/MainWindow/TreeView/Intro/@Name");
                        left_treeView.Items.Add(item);


                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/TreeView/Intro/Information/@Name");
                        subItem.Tag = "editor_information";
                        item.Items.Add(subItem);

                        SetSelectedItem(ref left_treeView, subItem);


                        subItem = new TreeViewItem();
                        subItem.Style = item.Style;
                        subItem.Header = getString("/MainWindow/TreeView/Intro/Contributions/@Name");
                        subItem.Tag = "editor_helpers";
                        item.Items.Add(subItem);


                        break;
                }
            }
            catch (Exception exp)
            {
                // Any failure while building, such as an invalid address in the Tag, shows the
                // generic message and is logged; the tree may be left partly built.
                MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@fmrte.example.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                createErrorLog(exp);
            }
        }

        #region Search Box
        /// <summary>
        /// Search Box_ key down.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.KeyEventArgs"/> instance containing the event data.</param>
        private void txtSearch_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only Enter starts a search, and only after a game is loaded. Text that parses as an
            // int, such as 1478, searches by ID across every kind of object; any other text is
            // matched as a pattern against names.
            if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Return)
            {
                try
                {
                    if (gameLoaded && fmDataContext != null)
                    {
                        // newSearch clears the page's earlier results before the workers begin
                        // adding new ones.
                        if (searchLoader.Content is searchPage)
                            (searchLoader.Content as searchPage).newSearch();

                        int searchID = -1;
                        bool searchWithID = int.TryParse(txtSearch.Text, out searchID);

                        if (searchWithID)
                            searchByID(searchID);
                        else
                            searchByName();

                        searchLoader.Source = new Uri("Pages/searchPage.xaml", UriKind.Relative);
                        // Index 1 is the Search tab in the XAML order (first tab, Search,
                        // Shortlists), so the results become visible.
                        mainTabControl.SelectedIndex = 1;
                    }
                    else
                    {
                        MessageBox.Show("First you have to press the Load Game Button!", "FMRTE", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                }
                catch (Exception exp)
                {
                    MessageBox.Show("ERROR - " + exp.Message);
                }
            }
        }

        /// <summary>
        /// Clears the Search Box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClearSearchBox_Click(object sender, RoutedEventArgs e)
        {
            // Setting Text raises TextChanged, which disables this button again.
            txtSearch.Text = "";
        }

        /// <summary>
        /// Handles the TextChanged event of the txtSearch control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.TextChangedEventArgs"/> instance containing the event data.</param>
        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The clear button is enabled only while the box contains text.
            if (txtSearch.Text != "")
                btnClearSearchBox.IsEnabled = true;
            else
                btnClearSearchBox.IsEnabled = false;
        }
        #endregion
        #region ListSearchItems

        /// <summary>
        /// Delegate to fill the Search List
        /// </summary>
        /// <param name="r"></param>
        private delegate void DelegateSearchComplete<T>(List<T> r);

        /// <summary>
        /// Delegate to add search results of a given type
        /// </summary>
        /// <param name="result"></param>
        /// <param name="type"></param>
        public delegate void addSearchItemDelegate(System.Collections.ArrayList result, char type);

        /// <summary>
        /// Adds an item to the Search List Box
        /// </summary>
        /// <param name="item"></param>
        public void PlayerListItemPressedEvent(object item)
        {
            // Public entry point that lets other pages put an object into the left search list;
            // duplicates are ignored by addItemToSearchList.
            addItemToSearchList(item);
        }

        /// <summary>
        /// Method to avoid duplication in searchlist_ item message
        /// </summary>
        /// <param name="item"></param>
        private void addItemToSearchList(object item)
        {
            try
            {
                // Contains uses the object's Equals, so whether two reads of the same person count
                // as duplicates depends on how the game object types define equality.
                if (!listSearchItems.Items.Contains(item))
                {
                    listSearchItems.Items.Add(item);
                    // The Clear button stays enabled from the first added item until the list is
                    // cleared.
                    btnSearchList_Clear.IsEnabled = true;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show("Adding To SearchList Error - " + exp.Message);
            }
        }

        /// <summary>
        /// Handles the ContextMenuOpening event of the listSearchItems control, building the context before it opens for diferent Type of Objects (players, staff)
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.ContextMenuEventArgs"/> instance containing the event data.</param>
        private void listSearchItems_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Chooses the menu by the type of the first selected item just before WPF opens it. A
            // player menu built with a different shortlist count is rebuilt first; any other type
            // removes the menu so nothing opens.
            if (listSearchItems.SelectedItem is Player)
            {
                if (FMRTESettings.Config.Shortlists != null)
                {
                    // When Shortlists is null the count check is skipped and the existing menu is
                    // reused.
                    if (lastPlayerContextMenuShortlists != FMRTESettings.Config.Shortlists.Count)
                        createPlayersContextMenu();
                }

                listSearchItems.ContextMenu = playerContextMenu;
            }
            else if (listSearchItems.SelectedItem is Staff)
            {
                listSearchItems.ContextMenu = staffContextMenu;
                // Sets the swap entries' visibility and headers for this selection before the menu
                // appears.
                listStaff_ContextMenuOpening(sender, e);
            }
            else
            {
                listSearchItems.ContextMenu = null;
            }
        }

        /// <summary>
        /// Handles the SelectionChanged event of the listSearchItems control, changing child page accordingly.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void listSearchItems_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            listSearchItemPressed();
        }

        private void listSearchItems_PreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // PreviewMouseLeftButtonDown fires before the ListBox updates its selection, so a
            // click first reopens the previously selected object and the following
            // SelectionChanged opens the new one; clicking the already selected item reopens it,
            // which SelectionChanged alone would not do.
            listSearchItemPressed();
        }

        private void listSearchItemPressed()
        {
            // With no SelectedValuePath set, SelectedValue is the selected object itself.
            if (listSearchItems.SelectedValue != null)
                processAndFillTreeView(listSearchItems.SelectedValue);
        }

        /// <summary>
        /// Handles the MouseDown event of the listSearchItems control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
        private void listSearchItems_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Clears the searchlist_ item box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearchList_Clear_Click(object sender, RoutedEventArgs e)
        {
            // Clears the list and disables its Clear button; the search page's own results are not
            // touched.
            listSearchItems.Items.Clear();
            btnSearchList_Clear.IsEnabled = false;
        }
        #endregion

        /// <summary>
        /// Handles the SelectedItemChanged event of the left_treeView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedPropertyChangedEventArgs&lt;System.Object&gt;"/> instance containing the event data.</param>
        private void left_treeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Turns the selected tree node into a page. Tagged leaves open a page class in the
            // first tab; untagged group nodes move the selection to their first child. The class
            // name is WelnoRia.Pages plus the tag text, created by reflection on first use and
            // cached in usedPages, so each page is one shared instance reloaded with the current
            // address.
            try
            {
                if (left_treeView.SelectedItem != null && left_treeView.Items.Count > 0)
                {
                    TreeViewItem item = left_treeView.SelectedItem as TreeViewItem;
                    // Only string and KeyValuePair<string, int> tags open pages; group nodes,
                    // whose Tag is null, go to the else branch.
                    if (item.Tag is string || item.Tag is KeyValuePair<string, int>)
                    {
                        int searchID = -1;

                        // Open player info
                        mainTabControl.SelectedIndex = 0;
                        (mainTabControl.Items[0] as TabItem).Header = (left_treeView.SelectedItem as TreeViewItem).Header;

                        // The stored address is turned into text and parsed back. On a failed
                        // parse int.TryParse writes 0, so views without an object address, such as
                        // the intro, load their pages with 0; after an object has been shown, the
                        // options pages receive that object's address, which stays in the Tag.
                        int.TryParse(left_treeView.Tag + "", out searchID);
                        if (searchID != -1)
                        {
                            // The current page is detached before the switch unless it is
                            // club_playersList; the assignment below replaces the content in
                            // either case.
                            if (firstTab.Content is basePage)
                                if (!(firstTab.Content is club_playersList))
                                    firstTab.Content = null;

                            // firstTab.Tag keeps the address of the object being shown.
                            firstTab.Tag = searchID;

                            if (item.Tag is string)
                            {
                                string toOpen = "WelnoRia.Pages." + (string)item.Tag;

                                basePage newPage = null;
                                // An unknown tag makes CreateInstance return null; that null is
                                // cached and the load call throws, ending in the message box of
                                // the catch below.
                                if (!usedPages.TryGetValue(toOpen, out newPage))
                                {
                                    newPage = (basePage)Assembly.GetExecutingAssembly().CreateInstance(toOpen);
                                    usedPages.Add(toOpen, newPage);
                                }

                                // The page is placed in the tab before load runs, so load fills a
                                // page that is already visible.
                                firstTab.Content = newPage;
                                newPage.load(searchID);
                                needsExtraArgument = false;
                                extraArgument = null;
                            }
                            else if (item.Tag is KeyValuePair<string, int>)
                            {
                                needsExtraArgument = true;
                                // The integer from the tag (a team address, a position index, a
                                // group number or a list flag) is passed to loadWithExtraArg
                                // together with the object address.
                                extraArgument = ((KeyValuePair<string, int>)item.Tag).Value;

                                string toOpen = ((KeyValuePair<string, int>)item.Tag).Key;
                                string fullpage = "WelnoRia.Pages." + toOpen;

                                basePage newPage = null;
                                if (!usedPages.TryGetValue(fullpage, out newPage))
                                {
                                    newPage = (basePage)Assembly.GetExecutingAssembly().CreateInstance(fullpage);
                                    usedPages.Add(fullpage, newPage);
                                }

                                firstTab.Content = newPage;
                                newPage.loadWithExtraArg(searchID, extraArgument);
                                extraArgument = null;
                                needsExtraArgument = false;
                            }
                        }
                    }
                    else
                    {
                        // Selecting the first child raises this event again and opens that child's
                        // page; a group without children stays selected and nothing opens.
                        item = left_treeView.SelectedItem as TreeViewItem;
                        if (item.HasItems)
                            (item.Items[0] as TreeViewItem).IsSelected = true;
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        #region Window Buttons
        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = System.Windows.WindowState.Minimized;
        }

        private void btnMaximize_Click(object sender, RoutedEventArgs e)
        {
            // Tag is 1 while maximized and null in the normal state.
            if (WindowState == System.Windows.WindowState.Maximized)
            {
                WindowState = System.Windows.WindowState.Normal;
                btnMaximize.Tag = null;
            }
            else
            {
                WindowState = System.Windows.WindowState.Maximized;
                btnMaximize.Tag = 1;
            }
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {

        }

        #endregion
        #region Print Screens
        public void TakePrintScreen()
        {
            // Asks for a .jpg file name, renders this window into JPEG bytes and writes them;
            // cancelling the dialog writes nothing.
            try
            {
                Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();

                saveFileDialog.FileName = "FMRTE-ScreenShot";
                saveFileDialog.DefaultExt = ".jpg";
                saveFileDialog.Filter = " (.jpg)|*.jpg";


                Nullable<bool> result = saveFileDialog.ShowDialog();

                if (result != null && (bool)result)
                {
                    string fileName = saveFileDialog.FileName;
                    // GetJpgImage receives this window and the values 1.0 and 90.
                    byte[] bmpScreen = Screenshot.GetJpgImage(this, 1.0, 90);

                    // Null or empty image data skips the write, so no zero-length file is created.
                    if (bmpScreen != null && bmpScreen.Length > 0)
                    {
                        // FileMode.Create truncates an existing file of the chosen name; closing
                        // the BinaryWriter also closes the underlying stream.
                        FileStream streamWriter = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
                        BinaryWriter sw = new BinaryWriter(streamWriter);
                        sw.Write(bmpScreen);
                        sw.Close();
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show("ERROR while FMRTE was tring to take a print screen, message: " + exp.Message);
                createErrorLog(exp);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnTakeScreenShot control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void btnTakeScreenShot_Click(object sender, RoutedEventArgs e)
        {
            TakePrintScreen();
        }
        #endregion

        #region Class Listers/Tree Menu Updater
        /// <summary>
        /// Shows the club shown in the title bar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblClub_Click(object sender, RoutedEventArgs e)
        {
            // The club link's Tag holds a Club, League or Nation set by processAndFillTreeView,
            // and clicking it reopens that object through the same path.
            if (lblClub.Tag != null)
                processAndFillTreeView(lblClub.Tag);
        }

        /// <summary>
        /// Shows the nation shown in the title bar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblNation_Click(object sender, RoutedEventArgs e)
        {
            // The nation link's Tag holds a Nation, or null where the view leaves it empty, in
            // which case the click does nothing.
            if (lblNation.Tag != null)
                processAndFillTreeView(lblNation.Tag);
        }

        /// <summary>
        /// This method fills the TreeView with the selected category.
        /// </summary>
        /// <param name="item">The item that was selected.</param>
        private void processAndFillTreeView(object item)
        {
            // Dispatches on the runtime type name, so each class is routed by its own name: Gamer
            // shares the Staff branch, and an unlisted type only resets the colours and calls
            // showLastScreen.
            try
            {
                // Every call starts from hidden badges and the skin's default title colours; only
                // the nation and club branches replace them from the first kit.
                clubBadgeBackground.Visibility = Visibility.Collapsed;
                clubBadge.Visibility = Visibility.Collapsed;

                Brush color = TryFindResource("mainWindow_topDefaultBackColor") as Brush;

                if (color != null)
                {
                    // The default brush from the skin is frozen and used as the title background,
                    // with opaque white (255, 255, 255, 255) for the text.
                    color.Freeze();
                    this.canvasTitleBar.Background = color;

                    SolidColorBrush foreColor = new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));
                    foreColor.Freeze();
                    this.lblClub.Foreground = foreColor;
                    this.lblCurrentName.Foreground = foreColor;
                    this.lblSeparator.Foreground = foreColor;
                    this.lblNation.Foreground = foreColor;
                }

                // Both link parts are shown again here, since the league, city and club branches
                // may hide them.
                this.lblSeparator.Visibility = Visibility.Visible;
                this.lblClub.Visibility = Visibility.Visible;

                switch (item.GetType().Name)
                {
                    case "League":
                        // left_treeView.Tag must hold the address before changeTreeViewXPath runs,
                        // because the object views build their nodes from it.
                        left_treeView.Tag = ((League)item).MemoryAddress;
                        changeTreeViewXPath("l");

                        League league = item as League;
                        lblCurrentName.Content = league.Name;
                        // Leagues and cities have no nation or club to link, so both links are
                        // blanked and their Tags nulled, and clicks on them do nothing.
                        lblSeparator.Visibility = Visibility.Hidden;
                        lblNation.Content = "";
                        lblNation.Tag = null;
                        topNationImage.Source = null;
                        lblClub.Content = "";
                        lblClub.Tag = null;

                        break;
                    case "City":
                        left_treeView.Tag = ((City)item).MemoryAddress;
                        changeTreeViewXPath("city");

                        City city = item as City;
                        lblCurrentName.Content = city.Name;
                        lblSeparator.Visibility = Visibility.Hidden;
                        lblNation.Content = "";
                        lblNation.Tag = null;
                        topNationImage.Source = null;
                        lblClub.Content = "";
                        lblClub.Tag = null;
                        break;
                    case "Nation":
                        Nation nation = item as Nation;
                        lblCurrentName.Content = nation.Name;

                        // Badge and colours change only when the first kit exists; an empty Kits
                        // array keeps the defaults set above.
                        if (nation.Kits.Length > 0 && nation.Kits[0] != null)
                        {
                            clubBadgeBackground.Visibility = Visibility.Visible;
                            clubBadgeBackground.loadNationBadge(mainWindow.CurrentThemePath, nation.ID, nation.Kits[0]);

                            SolidColorBrush backColor = new SolidColorBrush(nation.Kits[0].Background);
                            backColor.Freeze();
                            this.canvasTitleBar.Background = backColor;

                            SolidColorBrush foreColor = new SolidColorBrush(nation.Kits[0].Foreground);
                            foreColor.Freeze();
                            this.lblClub.Foreground = foreColor;
                            this.lblCurrentName.Foreground = foreColor;
                            this.lblSeparator.Foreground = foreColor;
                            this.lblNation.Foreground = foreColor;
                        }

                        lblNation.Content = nation.Continent.Name;
                        // The nation view shows the continent's name but leaves its Tag null, so
                        // that link does nothing.
                        lblNation.Tag = null;
                        topNationImage.Source = null;
                        SetNationSmallFlag(nation.ID);
                        topNationImage.Visibility = Visibility.Visible;

                        // Teams[0] is read directly; when its league has a name, that league
                        // becomes the clickable second link.
                        if (nation.Teams[0].League.Name != "")
                        {
                            lblClub.Content = nation.Teams[0].League.Name;
                            lblClub.Tag = nation.Teams[0].League;
                        }
                        else
                        {
                            lblClub.Content = "";
                            lblClub.Tag = null;
                        }

                        left_treeView.Tag = nation.MemoryAddress;
                        changeTreeViewXPath("n");
                        break;
                    case "Club":
                        Club club = item as Club;
                        lblCurrentName.Content = club.Name;

                        // Clubs show both badge layers, loaded from the skin folder and the first
                        // kit, and take their title colours from that kit.
                        if (club.Kits.Length > 0 && club.Kits[0] != null)
                        {
                            clubBadgeBackground.Visibility = Visibility.Visible;
                            clubBadge.Visibility = Visibility.Visible;
                            clubBadge.loadBadge(CurrentThemePath, club.Kits[0]);
                            clubBadgeBackground.loadBadge(CurrentThemePath, club.Kits[0]);

                            SolidColorBrush backColor = new SolidColorBrush(club.Kits[0].Background);
                            backColor.Freeze();
                            this.canvasTitleBar.Background = backColor;

                            SolidColorBrush foreColor = new SolidColorBrush(club.Kits[0].Foreground);
                            foreColor.Freeze();
                            this.lblClub.Foreground = foreColor;
                            this.lblCurrentName.Foreground = foreColor;
                            this.lblSeparator.Foreground = foreColor;
                            this.lblNation.Foreground = foreColor;
                        }

                        lblNation.Content = club.Nation.Name;
                        lblNation.Tag = club.Nation;
                        topNationImage.Source = null;
                        SetNationSmallFlag(club.Nation.ID);
                        topNationImage.Visibility = Visibility.Visible;

                        if (club.Teams[0].League.Name != "")
                        {
                            lblClub.Content = club.Teams[0].League.Name;
                            lblClub.Tag = club.Teams[0].League;
                        }
                        else
                        {
                            // A club whose first team has no league hides the link and the
                            // separator instead of blanking them.
                            lblClub.Visibility = Visibility.Collapsed;
                            lblSeparator.Visibility = Visibility.Collapsed;
                            lblClub.Tag = null;
                        }

                        left_treeView.Tag = club.MemoryAddress;
                        changeTreeViewXPath("c");
                        break;
                    case "Player":
                        left_treeView.Tag = ((Player)item).MemoryAddress;
                        changeTreeViewXPath("p");

                        Player player = item as Player;
                        
                        // A squad number above 0 prefixes the name, so number 9 gives "9. " then
                        // the name and the age with the localized years label; 0 or below shows
                        // the name alone.
                        int playerNumber = player.Number;

                        if (playerNumber > 0)
                            lblCurrentName.Content = playerNumber + ". " + player.DisplayedName + "(" + player.Age + " " + getString("/MainWindow/Common/Years/@Name") + ")";
                        else
                            lblCurrentName.Content = player.DisplayedName + "(" + player.Age + " " + getString("/MainWindow/Common/Years/@Name") + ")";
                        lblNation.Content = player.Nation.Name;
                        lblNation.Tag = player.Nation;
                        topNationImage.Source = null;
                        SetNationSmallFlag(player.Nation.ID);
                        topNationImage.Visibility = Visibility.Visible;

                        // A loan contract takes precedence, so a loaned player's link opens the
                        // loan club rather than the contract club.
                        if (player.HasLoanContract)
                        {
                            lblClub.Content = player.LoanContract.Club.ShortName;
                            lblClub.Tag = player.LoanContract.Club;
                        }
                        else if (player.HasContract)
                        {
                            lblClub.Content = player.Contract.Club.ShortName;
                            lblClub.Tag = player.Contract.Club;
                        }
                        else
                        {
                            lblClub.Content = getString("/MainWindow/SearchScreen/FreePlayer/@Name");
                            lblClub.Tag = null;
                        }

                        break;
                    case "PlayerStaff":
                        left_treeView.Tag = ((PlayerStaff)item).MemoryAddress;
                        changeTreeViewXPath("ps");
                        PlayerStaff pStaff = item as PlayerStaff;

                        // Player-staff shows no squad number, only the name and the age.
                        lblCurrentName.Content = pStaff.DisplayedName + "(" + pStaff.Age + " " + getString("/MainWindow/Common/Years/@Name") + ")";
                        lblNation.Content = pStaff.Nation.Name;
                        lblNation.Tag = pStaff.Nation;
                        topNationImage.Source = null;
                        SetNationSmallFlag(pStaff.Nation.ID);
                        topNationImage.Visibility = Visibility.Visible;

                        if (pStaff.HasLoanContract)
                        {
                            lblClub.Content = pStaff.LoanContract.Club.ShortName;
                            lblClub.Tag = pStaff.LoanContract.Club;
                        }
                        else if (pStaff.HasContract)
                        {
                            lblClub.Content = pStaff.Contract.Club.ShortName;
                            lblClub.Tag = pStaff.Contract.Club;
                        }
                        else
                        {
                            lblClub.Content = getString("/MainWindow/SearchScreen/FreePlayer/@Name");
                            lblClub.Tag = null;
                        }

                        break;
                    case "Staff":
                    case "Gamer":
                        // Gamer enters through the Staff cast, which only succeeds when Gamer
                        // derives from Staff.
                        left_treeView.Tag = ((Staff)item).MemoryAddress;
                        changeTreeViewXPath("s");
                        Staff staff = item as Staff;

                        lblCurrentName.Content = staff.DisplayedName + "(" + staff.Age + " " + getString("/MainWindow/Common/Years/@Name") + ")";
                        lblNation.Content = staff.Nation.Name;
                        lblNation.Tag = staff.Nation;
                        topNationImage.Source = null;
                        SetNationSmallFlag(staff.Nation.ID);
                        topNationImage.Visibility = Visibility.Visible;

                        // Order of preference for the link: club contract, then national team job,
                        // then team assignment, otherwise the free-staff label with no link.
                        if (staff.HasContract)
                        {
                            lblClub.Content = staff.Contract.Club.ShortName;
                            lblClub.Tag = staff.Contract.Club;
                        }
                        else if (staff.NationalTeam != null)
                        {
                            lblClub.Content = staff.NationalTeam + " " + staff.NationalTeamJob;
                            // The national team's ClubAddress is used to build a Nation, so the
                            // link opens the nation view.
                            lblClub.Tag = new Nation((int)staff.NationalTeam.ClubAddress);
                        }
                        else if (staff.Team != null)
                        {
                            lblClub.Content = staff.Team.Club.ShortName + " " + staff.TeamJob;
                            lblClub.Tag = new Club((int)staff.Team.ClubAddress);
                        }
                        else
                        {
                            lblClub.Content = getString("/MainWindow/SearchScreen/FreeStaff/@Name");
                            lblClub.Tag = null;
                        }
                        break;
                }

                // Show the last screen for tha object type in the treeview
                showLastScreen(item.GetType());
            }
            catch (Exception exp)
            {
                // Any failure while filling the title bar or the tree shows the generic message
                // and is logged.
                MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@fmrte.example.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                createErrorLog(exp);
            }
        }
        #endregion

        /// <summary>
        /// Sets the small flag of the nation
        /// </summary>
        /// <param name="ID">The nation ID.</param>
        private void SetNationSmallFlag(int ID)
        {
            try
            {
                // Flags are loose PNG files named after the nation ID in the skin's small-flags
                // folder, so ID 7 loads 7.png; an ID of 0 or below clears the image. Any exception
                // is swallowed and leaves the image as it was.
                if (ID > 0)
                {
                    BitmapImage img = new BitmapImage();
                    img.BeginInit();
                    img.UriSource = new Uri("pack://siteoforigin:,,,/" + CurrentThemePath + "" + "/Graphics/logos/nations/flags/small/" + ID + ".png", UriKind.Absolute);
                    img.EndInit();
                    topNationImage.Source = null;
                    topNationImage.Source = img;
                    img = null;
                }
                else
                {
                    topNationImage.Source = null;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Initializes the TreeView
        /// </summary>
        private void populateTreeView_Init()
        {
            // The intro view needs no object address, which is why it can be shown before any game
            // is loaded.
            changeTreeViewXPath("x");
        }

        /// <summary>
        /// Shows the last screen for the object type of the currently loaded item in the search
        /// </summary>
        /// <param name="tp"></param>
        private void showLastScreen(Type tp)
        {
            // Looks up the tag remembered for this object type and selects the node whose Tag
            // equals it. String tags compare by text, and KeyValuePair tags by both key and value,
            // so a remembered team list reopens only for the same team address.
            Object last = null;

            if (lastScreen.TryGetValue(tp, out last))
            {
                // Only top-level nodes are compared here; their descendants are searched through
                // showScreenByName.
                foreach (TreeViewItem item in left_treeView.Items)
                {
                    if (item.Tag != null && item.Tag.Equals(last))
                    {
                        // A node added through Items has its parent TreeViewItem as Parent, so
                        // expanding that parent reveals the selected node.
                        if (item.Parent is TreeViewItem)
                            ((TreeViewItem)item.Parent).IsExpanded = true;

                        item.IsSelected = true;
                        break;
                    }
                    else
                    {
                        if (showScreenByName(item, last))
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Recursive metod to search last screen
        /// </summary>
        /// <param name="node"></param>
        /// <param name="screen"></param>
        /// <returns></returns>
        private bool showScreenByName(TreeViewItem node, Object screen)
        {
            // Depth-first search below node. A match among node's direct children is expanded,
            // selected and returns true, which stops showLastScreen's loop. A deeper match is also
            // selected, but this level keeps scanning and returns false, so showLastScreen
            // continues with the remaining top-level nodes.
            foreach (TreeViewItem item in node.Items)
            {
                if (item.Tag != null && item.Tag.Equals(screen))
                {
                    if (item.Parent is TreeViewItem)
                        ((TreeViewItem)item.Parent).IsExpanded = true;

                    item.IsSelected = true;
                    return true;
                }
                else
                {
                    showScreenByName(item, screen);
                }
            }

            return false;
        }

        public static void addScreenToList(Type tp, Object screenName)
        {
            // Adding to last screen
            if (lastScreen.ContainsKey(tp))
                lastScreen.Remove(tp);

            // Removing before adding makes this an overwrite, so each type keeps only its latest
            // tag; the dictionary is static and shared by every caller.
            lastScreen.Add(tp, screenName);
        }

        /// <summary>
        /// Sets the selected item in the TreeView with an item
        /// </summary>
        /// <param name="control"></param>
        /// <param name="item"></param>
        public static void SetSelectedItem(ref TreeView control, object item)
        {
            try
            {
                // Only item is used; it is selected through the IsSelected dependency property,
                // and anything that is not a TreeViewItem fails the cast and is ignored.
                TreeViewItem container = (TreeViewItem)item;
                container.SetValue(TreeViewItem.IsSelectedProperty, true);
            }
            catch
            {
            }
        }

        #region TabControl
        /// <summary>
        /// Handles the SelectionChanged event of the mainTabControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Controls.SelectionChangedEventArgs"/> instance containing the event data.</param>
        private void mainTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (mainTabControl.SelectedItem is TabItem)
            {
                TabItem item = mainTabControl.SelectedItem as TabItem;
                SolidColorBrush foreColor = new SolidColorBrush(Color.FromRgb(0, 0, 0));
                foreColor.Freeze();
                // Selecting a tab resets its header text to black, undoing the red that
                // mainWindow_EventOnItemAdded sets on the Search tab.
                item.Foreground = foreColor;

                // Index 2 is the Shortlists tab in the XAML order; its context menu is rebuilt on
                // every visit.
                if (mainTabControl.SelectedIndex == 2)
                {
                    ((shortlists)shortlistsLoader.Content).loadContextMenu();

                    // The last shortlist is reopened only when a game context exists and a last
                    // shortlist name is stored in the settings.
                    if (fmDataContext != null && !string.IsNullOrEmpty(FMRTESettings.Config.LastShortlist))
                        ((shortlists)shortlistsLoader.Content).viewShortList(FMRTESettings.Config.LastShortlist);
                }
            }
        }

        /// <summary>
        /// Handles the Navigated event of the searchLoader_ control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Navigation.NavigationEventArgs"/> instance containing the event data.</param>
        private void searchLoader_Navigated(object sender, NavigationEventArgs e)
        {
            // Also wired to the shortlists frame in XAML, but it acts only when the search frame
            // holds a searchPage; clearEvents runs before the handler is attached again after
            // every navigation.
            if (searchLoader.Content is searchPage)
            {
                (searchLoader.Content as searchPage).clearEvents();
                (searchLoader.Content as searchPage).EventOnItemAdded += new searchPage.NewItemAddedDelegate(mainWindow_EventOnItemAdded);
            }
        }

        /// <summary>
        /// Handles the Navigated event of the page loader.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pageLoader_Navigated(object sender, NavigationEventArgs e)
        {
        }

        /// <summary>
        /// Changes the search tab header when a new item is added so the user can easiliy see if a new item was added
        /// </summary>
        private void mainWindow_EventOnItemAdded()
        {
            // While another tab is active, each item added to the search page turns the Search
            // tab's header red, and selecting that tab resets it to black.
            if (mainTabControl.SelectedIndex != 1)
            {
                if (mainTabControl.Items[1] is TabItem)
                {
                    TabItem mySearchTab = mainTabControl.Items[1] as TabItem;
                    SolidColorBrush redColor = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                    redColor.Freeze();
                    mySearchTab.Foreground = redColor;
                }
            }
        }
        #endregion

        private void test()
        {
            Club f1 = ObjectManager.Clubs.Find(c => c.ID == 1478);
            Club f2 = ObjectManager.Clubs.Find(c => c.ID == 1488);
            Club f3 = ObjectManager.Clubs.Find(c => c.ID == 1489);
            Club f4 = ObjectManager.Clubs.Find(c => c.ID == 1708);
            Club f5 = ObjectManager.Clubs.Find(c => c.ID == 1487);
            Club f6 = ObjectManager.Clubs.Find(c => c.ID == 1494);
            Club f7 = ObjectManager.Clubs.Find(c => c.ID == 1495);
            Club f8 = ObjectManager.Clubs.Find(c => c.ID == 1476);

            int f1_a = f1.MemoryAddress;
            int f1_ad = ClubOffsets.KitsAndColours;
            int f5_a = f5.MemoryAddress;
            int f5_ad = ClubOffsets.KitsAndColours;

            for (int x = -80; x <= 1800; x++)
            {
                Byte ktBg = ProcessManager.ReadByte(f1.MemoryAddress + x);
                Byte ktBg_2 = ProcessManager.ReadByte(f2.MemoryAddress + x);
                Byte ktBg_7 = ProcessManager.ReadByte(f3.MemoryAddress + x);
                Byte ktBg_8 = ProcessManager.ReadByte(f4.MemoryAddress + x);

                Byte ktFg = ProcessManager.ReadByte(f5.MemoryAddress + x);
                Byte ktFg_2 = ProcessManager.ReadByte(f6.MemoryAddress + x);
                Byte ktFg_7 = ProcessManager.ReadByte(f7.MemoryAddress + x);
                Byte ktFg_8 = ProcessManager.ReadByte(f8.MemoryAddress + x);
                if (ktBg == ktBg_2 && ktBg == ktBg_7 && ktBg == ktBg_8 && ktFg == ktFg_2 && ktFg == ktFg_7 && ktFg == ktFg_8)
                { if (ktBg != ktFg) { ProcessManager.WriteByte(0x00, f1.MemoryAddress + x); } }

                for (int x2 = -800; x2 <= 1500; x2++)
                {
                    ktBg = ProcessManager.ReadByte(ProcessManager.ReadInt32(f1.MemoryAddress + x) + x2);
                    ktBg_2 = ProcessManager.ReadByte(ProcessManager.ReadInt32(f2.MemoryAddress + x) + x2);
                    ktBg_7 = ProcessManager.ReadByte(ProcessManager.ReadInt32(f3.MemoryAddress + x) + x2);
                    ktBg_8 = ProcessManager.ReadByte(ProcessManager.ReadInt32(f4.MemoryAddress + x) + x2);

                    ktFg = ProcessManager.ReadByte(ProcessManager.ReadInt32(f5.MemoryAddress + x) + x2);
                    ktFg_2 = ProcessManager.ReadByte(ProcessManager.ReadInt32(f6.MemoryAddress + x) + x2);
                    ktFg_7 = ProcessManager.ReadByte(ProcessManager.ReadInt32(f7.MemoryAddress + x) + x2);
                    ktFg_8 = ProcessManager.ReadByte(ProcessManager.ReadInt32(f8.MemoryAddress + x) + x2);
                    if (ktBg == ktBg_2 && ktBg == ktBg_7 && ktBg == ktBg_8 && ktFg == ktFg_2 && ktFg == ktFg_7 && ktFg == ktFg_8)
                    {
                    }
                }
            }
        }
    }
}
