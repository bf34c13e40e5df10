/*
 * Drives the application's main window. The constructor and startup handlers attach global
 * exception handlers, then load settings, skin, language and built-in action presets. Loading a
 * game resets the tab area, stops running workers and puts a new FMGameData in the shared static
 * fmDataContext. If the game then reports Loaded, gameLoaded is set, which both allows searches
 * and keeps the data-update loop running. A tab whose content is a page name, or a number paired
 * with a page name, becomes a page instance through reflection when first selected. Holding Ctrl
 * with the mouse wheel or middle button changes or resets the UI scale.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Threading;
using System.Reflection;

using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;



using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameInterface;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.GameObjects.Attribute;
using FMRTE_Framework.Freezer;
using FMRTE_Framework.ActionsCenter.XML;
using FMRTE_Framework.Settings;
using FMRTE_Framework.Cheater;

using WelnoRia.windows;

namespace WelnoRia
{
    public partial class mainFrm : System.Windows.Window
    {
        #region Constants
        /// <summary> Constant defining the version of the language files that this version it's aimed for </summary>
        public  const int LANG_VERSION = 40112;
        #endregion Constants

        #region Variables Definitions
        /// <summary> FM GameData Class handling of FM game files and the objects </summary>
        public static FMGameData fmDataContext;
        /// <summary> Flag to know if the data was loaded successfully or not </summary>
        bool gameLoaded = false; 
        private wndActionsManager windowActionsManager = null;

        private wndFreezer windowFreezerManager = null;

        #region Gui vars
        /// <summary>
        /// Cleared in Window_Initialized when a command-line argument contains -NoTransparency;
        /// while false, the window's AllowsTransparency is switched off.
        /// </summary>
        private bool useTransparency = true;
        #endregion Gui vars

        /// <summary> searchLoader handles all the searchs through the objects of the FM Gamedata class </summary>
        public Pages.searchPage searchLoader = null;
        
        /// <summary> wnd_serach class to create window for wideSearch </summary>
        public static wnd_serach wnd = null;
        private wnd_massChanges wndMassEdit = null;

        /// <summary>
        /// The basePage shown by the currently selected tab. SelectedTabChangedAux sets it and
        /// clears it to null when the selected tab holds other content; an unresolved page name
        /// leaves it unchanged.
        /// </summary>
        private Pages.basePage paginaActual = null;
        #endregion
        /// <summary>
        /// Pages already shown since the last resetUI. A page missing from this list is refreshed
        /// when its tab is selected. resetUI creates the list, and SelectedTabChangedAux reads it
        /// without a null check.
        /// </summary>
        private List<Pages.basePage> pagesAlreadyLoaded = null;
        private int currentDisplayed_BaseObjectAddress = -1;

        public static Freezer freezer;
        /// <summary>
        /// Runs worker_dataUpdate_DoWork, whose loop lasts only while gameLoaded stays true.
        /// </summary>
        private BackgroundWorker worker_dataUpdate = null;
        private BackgroundWorker worker_Freezer = null;

        private BackgroundWorker worker_Sponsors = null;
        
        /// <summary>
        /// The data-update loop compares this with its own last-seen copy, and a difference forces
        /// an immediate refresh. That copy starts at 0 and this field at -1, so the first pass of
        /// the loop refreshes at once unless this is set to 0 beforehand.
        /// </summary>
        private int CurrentSaveGameID = -1;
        public static System.Threading.Thread bufferingThread;

        #region WorkersDefs
        /// <summary> Definition of Background Worker on Search City</summary>
        private BackgroundWorker workerSearchCity = null;
        /// <summary> Definition of Background Worker on Search Club</summary>
        private BackgroundWorker workerSearchClubs = null;
        /// <summary> Definition of Background Worker on Search Nation</summary>
        private BackgroundWorker workerSearchNation = null;
        /// <summary> Definition of Background Worker on Search Competition</summary>
        private BackgroundWorker workerSearchCompetitions = null;
        /// <summary> Definition of Background Worker on Search Player</summary>
        private BackgroundWorker workerSearchPlayers = null;
        /// <summary> Definition of Background Worker on Search Staff </summary>
        private BackgroundWorker workerSearchStaff = null;
        /// <summary> Definition of Background Worker on Search Injuries </summary>
        private BackgroundWorker workerSearchInjuries = null;
        /// <summary> Definition of Background Worker on Search Weather </summary>
        private BackgroundWorker workerSearchWeather = null;
        /// <summary> Definition of Background Worker on Search Official </summary>
        private BackgroundWorker workerSearchOfficial = null;
        /// <summary> Definition of Background Worker on Search Stadium </summary>
        private BackgroundWorker workerSearchStadiums = null;
        /// <summary> Definition of Background Worker on Search Agent </summary>
        private BackgroundWorker workerSearchAgents = null;
        #endregion

        /// <summary> Variable that receives the build version </summary>
        public static string buildV = string.Empty;


        private int lastPlayerContextMenuShortlists = 0;

        
        private ContextMenu playerContextMenu;
        private MenuItem clubJob;
        private MenuItem nationalJob;

        private ContextMenu staffContextMenu = new ContextMenu();

        #region Colors

        /// <summary>
        /// Shared attribute-tier brushes, parsed once from ARGB hex strings by BrushConverter when
        /// the class is first used. Because they are static fields, every reader gets the same
        /// brush instances.
        /// </summary>
        public static SolidColorBrush ProfileColors_low_attribute  = (SolidColorBrush)(new BrushConverter()).ConvertFrom("#FFD90DB0");

        public static SolidColorBrush ProfileColors_normal_attribute = (SolidColorBrush)(new BrushConverter()).ConvertFrom("#FFFF0000");

        public static SolidColorBrush ProfileColors_good_attribute = (SolidColorBrush)(new BrushConverter()).ConvertFrom("#FF7E45EE");

        public static SolidColorBrush ProfileColors_excellent_attribute = (SolidColorBrush)(new BrushConverter()).ConvertFrom("#FF00FF00");

        public static SolidColorBrush ProfileColors_special_attribute = (SolidColorBrush)(new BrushConverter()).ConvertFrom("#FF07D814");

        #endregion Colors

        /// <summary>
        /// The dispatcher, WinForms thread and AppDomain unhandled-exception handlers are
        /// registered before the XAML tree is built.
        /// </summary>
        public mainFrm()
        {
            System.Windows.Threading.Dispatcher.CurrentDispatcher.UnhandledException +=new DispatcherUnhandledExceptionEventHandler(CurrentDispatcher_UnhandledException);
            System.Windows.Forms.Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            
            this.InitializeComponent();

            this.serachOptionsPopup();

            // Double-clicking the scale slider puts it back to 1 through RestoreScalingFactor.
            this.uiScaleSlider.MouseDoubleClick += new MouseButtonEventHandler(RestoreScalingFactor);

            // Both handlers are attached at window level, so they receive routed events bubbling
            // up from any descendant. These include the close event of every closeable tab and the
            // SelectionChanged of every Selector, such as nested tab controls, list boxes and
            // combo boxes inside pages.
            this.AddHandler(CustomControls.CloseableTabItem.CloseableTabItem.CloseTabEvent, new RoutedEventHandler(this.CloseTab));
            this.AddHandler(Selector.SelectionChangedEvent, new RoutedEventHandler(this.SelectedTabChanged));
        }

        /// <summary>
        /// The sender is cast to Slider, so this may only be attached to or called with a Slider;
        /// OnPreviewMouseDown passes uiScaleSlider directly. A value of 1 means the interface is
        /// not scaled.
        /// </summary>
        private void RestoreScalingFactor(object sender, MouseButtonEventArgs args)
        {
            Slider thisOne = (Slider)sender;

            thisOne.Value = 1;
        }

        /// <summary>
        /// The preview event reaches the window before its children. Holding Ctrl while turning the
        /// wheel therefore changes the scale wherever the pointer is. Each notch moves the slider
        /// by 0.1, so 1.0 becomes 1.1 for a positive Delta and 0.9 for a negative one, and the
        /// slider coerces the result into its own Minimum and Maximum. Handled is not set, so child
        /// controls still receive the wheel.
        /// </summary>
        protected override void OnPreviewMouseWheel(MouseWheelEventArgs args)
        {
            base.OnPreviewMouseWheel(args);

            if(Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                uiScaleSlider.Value += (args.Delta > 0)? 0.1: -0.1;
            }
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs args)
        {
            base.OnPreviewMouseDown(args);

            // A middle click with Ctrl held resets the scale to 1; a middle click without Ctrl
            // passes through untouched.
            if(Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                if(args.MiddleButton == MouseButtonState.Pressed)
                {
                    RestoreScalingFactor(uiScaleSlider, args);
                }
            }
        }

        /// <summary>
        /// Retrieves the entire path to the Skin being used
        /// </summary>
        /// <returns>Full path to the current Skin being used</returns>
        public static String getFullThemePath
        {
            // Joins the application base directory with CurrentThemePath. With no skin configured,
            // for example, the result is the base directory followed by \Skins\Default_Dark.
            get
            {
                return AppDomain.CurrentDomain.BaseDirectory + "\\" + CurrentThemePath;
            }
        }

        /// <summary>
        /// Handles the close event raised by a closeable tab; args.Source is the tab item that
        /// raised it. Content is cleared after the tab is removed, so the detached tab no longer
        /// references the page. Afterwards searchLoader is pointed at whichever search tab remains,
        /// so closing the active search tab leaves no reference to a page that is gone.
        /// </summary>
        private void CloseTab(object source, RoutedEventArgs args)
        {
            TabItem tabItem = args.Source as TabItem;
            if (tabItem != null)
            {
                TabControl tabControl = tabItem.Parent as TabControl;
                if (tabControl != null) tabControl.Items.Remove(tabItem);

                tabItem.Content = null;
                tabItem = null;
            }

            detectCurrentSearchTab();
        }

        /// <summary>
        /// searchLoader becomes the first searchPage among the top-level tabs, in tab order, or
        /// null if there is none. Nested tab controls are not looked into. A tab whose content is
        /// still an unresolved page name does not count.
        /// </summary>
        private void detectCurrentSearchTab()
        {
            searchLoader = null;

            foreach(TabItem item in mainTabControl.Items)
            {
                if(item.Content is Pages.searchPage)
                {
                    searchLoader = item.Content as Pages.searchPage;
                    break;
                }
            }
        }

        /// <summary>
        /// SelectionChanged bubbles up from every Selector in the window, so only events whose
        /// source is a TabControl go on to the tab logic; selections in lists or combo boxes are
        /// ignored here.
        /// </summary>
        private void SelectedTabChanged(object source, RoutedEventArgs args)
        {
            try
            {
                TabControl tabControl = args.Source as TabControl;
                if (tabControl != null)
                {
                    SelectedTabChangedAux(tabControl);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Resolves the selected tab of tabControl to a page, recursing into a nested TabControl
        /// until it reaches a tab holding something else. String or key/name-pair content is
        /// replaced by a newly created page, and the method then runs again so that the basePage
        /// branch handles it. Any exception is shown in a message box posted to the dispatcher
        /// instead of reaching the selection event.
        /// </summary>
        private void SelectedTabChangedAux(TabControl tabControl)
        {
            try
            {
                if (tabControl != null)
                {
                    TabItem tabItem = (TabItem)tabControl.SelectedItem;

                    if (tabItem != null)
                    {
                        //si es una base page la muestro en la pagina principal sino no hago nada
                        if (tabItem.Content is Pages.basePage)
                        {
                            paginaActual = (Pages.basePage)tabItem.Content;
                            // The page takes the Tag of the tab currently showing it each time
                            // that tab is selected.
                            paginaActual.Tag = tabItem.Tag;

                            // The refresh runs on every selection when AlwaysReloadScreens is on;
                            // otherwise it runs only for a page not yet in pagesAlreadyLoaded.
                            // This method does not add the page to that list. The Refresh button's
                            // handler is called with null event args.
                            if (FMRTESettings.Config.AlwaysReloadScreens || !pagesAlreadyLoaded.Contains(paginaActual))
                                btnRefresh_Click(this.btnRefresh, null);
                        }
                        else if (tabItem.Content is TabControl)
                        {
                            // A TabControl nested as content is handled by applying the same logic
                            // to its own selected tab.
                            SelectedTabChangedAux((TabControl)tabItem.Content);
                        }
                        else //Retard informacion de tabUsada
                        {
                            if (tabItem.Content is string)
                            {
                                // A bare type name given to Type.GetType is looked up only in the
                                // calling assembly and mscorlib, so a page kept elsewhere needs an
                                // assembly-qualified name. For example, content "searchPage"
                                // resolves to WelnoRia.Pages.searchPage on the first try.
                                String pageName = (String)tabItem.Content;

                                // First try with the WelnoRia.Pages namespace
                                Type pageType = Type.GetType("WelnoRia.Pages." + pageName);
                                // If not Found, find for the full name
                                if (pageType == null) pageType = Type.GetType(pageName);

                                if (pageType != null)
                                {
                                    // The page type needs a public parameterless constructor. If
                                    // that constructor throws, the error arrives wrapped in a
                                    // TargetInvocationException, so the message box below shows
                                    // the wrapper's message.
                                    object instantiateTabContent = pageType.InvokeMember("ctor", BindingFlags.CreateInstance, null, null, null);
                                    tabItem.Content = instantiateTabContent;
                                    // The recursion runs at most once here, because the tab
                                    // content is now the created object rather than a string.
                                    SelectedTabChangedAux(tabControl);
                                }
                            }

                            // Manage Arguments for cheater pages
                            else if (tabItem.Content is KeyValuePair<int, string>)
                            {
                                // Key is an int handed to the new page, and Value is its type
                                // name, resolved the same way as plain string content.
                                KeyValuePair<int, string> kvPair = (KeyValuePair<int, string>)tabItem.Content;
                                String pageName = kvPair.Value;

                                // First try with the WelnoRia.Pages namespace
                                Type pageType = Type.GetType("WelnoRia.Pages." + pageName);
                                // If not Found, find for the full name
                                if (pageType == null) pageType = Type.GetType(pageName);

                                if (pageType != null)
                                {
                                    object instantiateTabContent = pageType.InvokeMember("ctor", BindingFlags.CreateInstance, null, null, null);

                                    //Extract and set extra variable
                                    Type extraType = instantiateTabContent.GetType();
                                    // The created page must have a public instance field named
                                    // Extra that accepts an int. If it has none, GetField returns
                                    // null and SetValue throws; the catch then shows a message box
                                    // and the tab keeps its pair content.
                                    FieldInfo fieldExtra = extraType.GetField("Extra");
                                    fieldExtra.SetValue(instantiateTabContent, kvPair.Key);

                                    //set the instance as the Content of the Tab
                                    tabItem.Content = instantiateTabContent;

                                    SelectedTabChangedAux(tabControl);
                                }
                            }
                            else // Other age are not basePage neither a string
                                paginaActual = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The box is queued with BeginInvoke, so it opens after the selection event has
                // finished rather than inside it.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
                {
                    MessageBox.Show(ex.Message, "ERROR");
                    return null;
                }), null);
            }
        }

        /// <summary>
        /// Display an error message to the user with an exception's log and the message to present to the user.
        /// </summary>
        /// <param name="exp">Exception with the error that ocurred</param>
        /// <param name="msg">The message to display to the user</param>
        /// <param name="title">Title of the error window</param>
        public static void displayErrorMessage(Exception exp, string msg, string title)
        {
            // An empty msg falls back to the exception's message, and an empty title falls back to
            // "ERROR". Both arguments must be non-null, because Equals is called on them. The box
            // is queued on the application dispatcher, so worker threads can call this. The error
            // log is written immediately on the calling thread, usually before the box appears.
            string errorTitle = "";
            string errorMsg = "";

            if (!msg.Equals(""))
                errorMsg = msg;
            else
                errorMsg = exp.Message;

            if (!title.Equals(""))
                errorTitle = title;
            else
                errorTitle = "ERROR";

            System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
            {
                MessageBox.Show(errorMsg, errorTitle);
                return null;
            }), null);

            createErrorLog(exp);
        }

        /// <summary>
        /// An UnauthorizedAccessException gets a message asking for administrative privileges, and
        /// any other exception gets a message pointing to the error log. The exact type is
        /// compared, so subclasses take the generic branch. Setting Handled stops the dispatcher
        /// from ending the application after the log is written.
        /// </summary>
        private void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            if (e.Exception.GetType() == typeof(UnauthorizedAccessException))
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
                {
                    MessageBox.Show("An error occurred, FMRTE needs to be executed with Administrative privileges.", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);  
                    return null;
                }), null);
            }
            else
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
                {
                    MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@editor-help.example", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);  
                    return null;
                }), null);
            }

            createErrorLog(e.Exception);
            e.Handled = true;
        }
        /// <summary>
        /// The skin folder, relative to the application directory. A null or empty SkinInUse maps
        /// to Skins\Default_Dark; a setting of X gives Skins\X.
        /// </summary>
        public static string CurrentThemePath
        {
            get
            {
                if (FMRTESettings.Config.SkinInUse == null || FMRTESettings.Config.SkinInUse == String.Empty)
                    return "Skins\\Default_Dark";
                return "Skins\\" + FMRTESettings.Config.SkinInUse;
            }
        }
        
        /// <summary>
        /// Runs before Loaded. AllowsTransparency can only be changed before the window is shown,
        /// so the switch is applied here. Arguments are matched as substrings, and the executable
        /// path is the first element returned by GetCommandLineArgs, so it is tested too.
        /// </summary>
        private void Window_Initialized(object sender, EventArgs e)
        {
            String[] arguments = System.Environment.GetCommandLineArgs();

            foreach (string arg in arguments)
            {
                if (arg.Contains("-NoTransparency"))
                    useTransparency = false;
            }

            if (!useTransparency)
                this.AllowsTransparency = false;

            FMRTESettings.Config.Load();

            loadSearchOptions();

            FMRTE_Framework.WonderKid_Generator.WonderKidGenerator.init();

            loadDefaultPresets();
        }
        private void Window_Loadeda(object sender, RoutedEventArgs e)
        {
            FMRTESettings.Config.Load();
            loadSearchOptions();
        }

        /// <summary>
        /// Applies the saved interface scale and clears the status labels. It also takes the build
        /// number from the entry assembly's AssemblyFileVersionAttribute; if that attribute is
        /// missing, lblBuild and buildV keep their previous values. reloadLang runs before
        /// getString is used for the skin label.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                FMRTESettings.Config.Load();

                uiScaleSlider.Value = FMRTESettings.Config.InterfaceScale;
                
                lblGameVersion.Content  = "";
                lblSaveGameInfo.Content = "";
                statusLabel.Content     = "";

                object[] myCustomAttributes = Assembly.GetEntryAssembly().GetCustomAttributes(true);
                foreach (object myAttribute in myCustomAttributes)
                {
                    if (myAttribute.GetType() == typeof(AssemblyFileVersionAttribute))
                    {
                        lblBuild.Content = "FMRTE v" + ((AssemblyFileVersionAttribute)myAttribute).Version;
                        buildV = ((AssemblyFileVersionAttribute)myAttribute).Version ?? "";
                    }
                }
                reloadSkin();
                reloadLang();
                // The title reuses lblBuild's text, which already starts with "FMRTE v" and the
                // version. The skin name is appended to lblBuild only after this line, so the
                // title does not include it.
                this.Title = "QuaroRia Soft - FMRTE v4.0 Beta (build " + this.lblBuild.Content + ")";
                this.lblBuild.Content = this.lblBuild.Content + getString("/MainWindow/StatusBar/Skin/@Name") + CurrentThemePath;

                // The window is left with the default top bar and only the About tab, ready for a
                // game to be loaded.
                resetUI();
            }
            catch (Exception msg)
            {
                createErrorLog(msg);
                // Concatenating InnerException appends its full ToString text when present and
                // nothing when it is null.
                MessageBox.Show(msg.Message + "\n\r" + msg.InnerException);
            }
        }

        private void worker_Sponsors_DoWork(object sender, DoWorkEventArgs e)
        { }

        private void HideSponsors()
        { }
        private void ShowSponsors()
        { }

        /// <summary>
        /// Every preset in the Presets folder is loaded first. A built-in preset is created only
        /// when its name is not already registered, so an existing file with that name is kept.
        /// Each built-in preset is a list of player-field assignments given as strings, saved under
        /// Presets as NAME.xml. One try covers all of them, so a failure is logged and the presets
        /// after the failing one are skipped.
        /// </summary>
        private void loadDefaultPresets()
        {
            try
            {
                FMRTE_Framework.ActionsCenter.ActionManager.loadAllPresets(AppDomain.CurrentDomain.BaseDirectory + "\\Presets");

                if (!FMRTE_Framework.ActionsCenter.ActionManager.IsRegistered("HEAL_TEAM"))
                {
                    FMRTE_Framework.ActionsCenter.ActionList alist = new FMRTE_Framework.ActionsCenter.ActionList();
                    alist.addAction(new FMRTE_Framework.ActionsCenter.FMAction(FMRTE_Framework.ActionsCenter.DestinationType.Player, "Condition", "10000", 0));
                    alist.addAction(new FMRTE_Framework.ActionsCenter.FMAction(FMRTE_Framework.ActionsCenter.DestinationType.Player, "Fitness", "10000", 0));
                    alist.addAction(new FMRTE_Framework.ActionsCenter.FMAction(FMRTE_Framework.ActionsCenter.DestinationType.Player, "Jadeness", "0", 0));
                    alist.addAction(new FMRTE_Framework.ActionsCenter.FMAction(FMRTE_Framework.ActionsCenter.DestinationType.Player, "IsInjured", "false", 0));

                    FMRTE_Framework.ActionsCenter.XML.ActionManagerExporter aexp = new FMRTE_Framework.ActionsCenter.XML.ActionManagerExporter("HEAL_TEAM", "FMRTE", true, alist);
                    // The path is built from the application folder, so it names the folder
                    // loaded above.
                    FMRTE_Framework.ActionsCenter.ActionManager.createAndSaveNewAction(AppDomain.CurrentDomain.BaseDirectory + "\\Presets\\HEAL_TEAM.xml", aexp);
                }

                if (!FMRTE_Framework.ActionsCenter.ActionManager.IsRegistered("INSPIRE_TEAM"))
                {
                    FMRTE_Framework.ActionsCenter.ActionList alist = new FMRTE_Framework.ActionsCenter.ActionList();
                    alist.addAction(new FMRTE_Framework.ActionsCenter.FMAction(FMRTE_Framework.ActionsCenter.DestinationType.Player, "Morale", "20", 0));
                    alist.addAction(new FMRTE_Framework.ActionsCenter.FMAction(FMRTE_Framework.ActionsCenter.DestinationType.Player, "Jadeness", "0", 0));
                    alist.addAction(new FMRTE_Framework.ActionsCenter.FMAction(FMRTE_Framework.ActionsCenter.DestinationType.Player, "Contract.NumberOfUnhappinessMotives", "0", 0));
                    alist.addAction(new FMRTE_Framework.ActionsCenter.FMAction(FMRTE_Framework.ActionsCenter.DestinationType.Player, "Contract.Happiness", "100", 0));

                    FMRTE_Framework.ActionsCenter.XML.ActionManagerExporter aexp = new FMRTE_Framework.ActionsCenter.XML.ActionManagerExporter("INSPIRE_TEAM", "FMRTE", true, alist);
                    FMRTE_Framework.ActionsCenter.ActionManager.createAndSaveNewAction(AppDomain.CurrentDomain.BaseDirectory + "\\Presets\\INSPIRE_TEAM.xml", aexp);
                }

                if (!FMRTE_Framework.ActionsCenter.ActionManager.IsRegistered("DESTROY_TEAM"))
                {
                    FMRTE_Framework.ActionsCenter.ActionList alist = new FMRTE_Framework.ActionsCenter.ActionList();
                    alist.addAction(new FMRTE_Framework.ActionsCenter.FMAction(FMRTE_Framework.ActionsCenter.DestinationType.Player, "Morale", "1", 0));
                    alist.addAction(new FMRTE_Framework.ActionsCenter.FMAction(FMRTE_Framework.ActionsCenter.DestinationType.Player, "Jadeness", "10000", 0));
                    alist.addAction(new FMRTE_Framework.ActionsCenter.FMAction(FMRTE_Framework.ActionsCenter.DestinationType.Player, "Fitness", "1000", 0));
                    alist.addAction(new FMRTE_Framework.ActionsCenter.FMAction(FMRTE_Framework.ActionsCenter.DestinationType.Player, "Condition", "1000", 0));

                    FMRTE_Framework.ActionsCenter.XML.ActionManagerExporter aexp = new FMRTE_Framework.ActionsCenter.XML.ActionManagerExporter("DESTROY_TEAM", "FMRTE", true, alist);
                    FMRTE_Framework.ActionsCenter.ActionManager.createAndSaveNewAction(AppDomain.CurrentDomain.BaseDirectory + "\\Presets\\DESTROY_TEAM.xml", aexp);
                }

                if (!FMRTE_Framework.ActionsCenter.ActionManager.IsRegistered("REMOVE_BANS_TEAM"))
                {
                    FMRTE_Framework.ActionsCenter.ActionList alist = new FMRTE_Framework.ActionsCenter.ActionList();
                    alist.addAction(new FMRTE_Framework.ActionsCenter.FMAction(FMRTE_Framework.ActionsCenter.DestinationType.Player, "IsBanned", "false", 0));

                    FMRTE_Framework.ActionsCenter.XML.ActionManagerExporter aexp = new FMRTE_Framework.ActionsCenter.XML.ActionManagerExporter("REMOVE_BANS_TEAM", "FMRTE", true, alist);
                    FMRTE_Framework.ActionsCenter.ActionManager.createAndSaveNewAction(AppDomain.CurrentDomain.BaseDirectory + "\\Presets\\REMOVE_BANS_TEAM.xml", aexp);
                }


            }
            catch (Exception msg)
            {
                createErrorLog(msg, "loadDefaultPresets()");
            }
        }

        /// <summary>
        /// Search options are saved before the settings file is written. Shutdown then ends the
        /// application whatever its shutdown mode and whatever other windows are still open.
        /// </summary>
        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            saveSerachOptions();
            FMRTESettings.Config.Save();
            System.Windows.Application.Current.Shutdown();
        }

        /// <summary>
        /// Only left presses that no child control has handled reach this. DragMove lets the window
        /// be dragged from any empty area and returns once the button is released.
        /// </summary>
        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            this.DragMove();
        }
        /// <summary>
        /// Enter searches only after a game has loaded. A new search tab is opened when none exists
        /// or when the new-tab box is ticked; otherwise the current search tab is reused and
        /// restarted. Text that parses as an int, such as "123", runs an ID search, while anything
        /// else, such as "12a", runs a name search.
        /// </summary>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return || e.Key == Key.Enter)
            {
                try
                {
                    if (gameLoaded && fmDataContext != null)
                    {
                        if (this.searchLoader != null && chk_NewSearchTab.IsChecked.Value)
                            this.searchLoader = addNewSearchTab();
                        else if (this.searchLoader == null)
                            this.searchLoader = addNewSearchTab();

                        if (this.searchLoader != null)
                        {
                            this.searchLoader.newSearch();
                        }

                        int searchID;

                        if (Int32.TryParse(txtSearch.Text, out searchID))
                        {
                            //ID search
                            searchByID(searchID);
                            this.selectSearchPage();
                        }
                        else
                        {
                            searchByName();
                            this.selectSearchPage();
                        }
                    }
                    else
                    {
                        MessageBox.Show("First you have to press the Load Game Button!", "FMRTE", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    }
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("ERROR - " + ex.Message, "ERROR - txtSearch_KeyDown");
                }
            }
        }

        /// <summary>
        /// Resets the UI and stops workers before replacing the shared fmDataContext. This handler
        /// never clears gameLoaded; it sets gameLoaded and calls LoadGameData only when the game
        /// reports Loaded.
        /// </summary>
        private void btnLoadGame_Click(object sender, RoutedEventArgs e)
        {
            resetUI();
            stopAllWorkersAndThreads();

            fmDataContext = new FMGameData();
            fmDataContext.LoadData();

            if (fmDataContext.gameManager.FMLoaded() == FMLoadedStatus.Loaded)
            {
                gameLoaded = true;

                LoadGameData();
            }
        }

        #region Global_UI

        /// <summary>
        /// Shows the in-game date as a two-digit day, abbreviated month, four-digit year and
        /// abbreviated weekday. The next three days show only the day and weekday. Names follow the
        /// current culture.
        /// </summary>
        private void updateTopDate()
        {
            if (gameLoaded)
            {
                cmbCalendarToday.Content = Global.IngameDate.ToString("dd MMM yyyy ddd");
                cmbCalendarDay1.Content = Global.IngameDate.AddDays(1).ToString("dd ddd");
                cmbCalendarDay2.Content = Global.IngameDate.AddDays(2).ToString("dd ddd");
                cmbCalendarDay3.Content = Global.IngameDate.AddDays(3).ToString("dd ddd");
            }
            else
            {
                MessageBox.Show("First you have to press the Load Game Button!", "FMRTE", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        /// <summary>
        /// Builds one status line from localized labels and the counts held in ObjectManager. It
        /// touches UI controls, so the worker calls it through Dispatcher.Invoke.
        /// </summary>
        private void updateSaveGameStats()
        {
            updateTopDate();

            lblSaveGameInfo.Content = getString("/MainWindow/StatusBar/SaveGameID/@Name")
                + Global.CurrentSaveGame
                + getString("/MainWindow/StatusBar/Players/@Name")
                + ObjectManager.Players.Count
                + getString("/MainWindow/StatusBar/Staff/@Name")
                + ObjectManager.NonPlayingStaff.Count
                + getString("/MainWindow/StatusBar/Teams/@Name")
                + ObjectManager.Teams.Count
                + getString("/MainWindow/StatusBar/Humans/@Name")
                + ObjectManager.Gamers.Count;
        }

        #endregion Global_UI
        #region Workers_Dowork

        /// <summary>
        /// Polls once a second while gameLoaded is true, so clearing the flag ends the loop within
        /// about a second. Any exception ends the loop for good: the worker posts a message, logs
        /// the error and returns.
        /// </summary>
        private void worker_dataUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            #region pre working code

            try
            {
                int oldGameID = 0;
                DateTime lastUpdate = DateTime.Now;
                while (gameLoaded)
                {
                    // lastUpdate is reset at every refresh, so the Minutes component reaches 2
                    // about two minutes after the previous one. For example, 1:59 elapsed gives 1
                    // and waits, while 2:00 gives 2 and refreshes.
                    if (DateTime.Now.Subtract(lastUpdate).Minutes >= 2 || oldGameID != this.CurrentSaveGameID)
                    {
                        lastUpdate = DateTime.Now;
                        oldGameID = this.CurrentSaveGameID;
                        // Invoke blocks until the status bar is updated on the UI thread, so the
                        // counts shown are the ones from the dataUpdate call above.
                        ObjectManager.dataUpdate();
                        this.Dispatcher.Invoke(new BasicDelegate(updateSaveGameStats));
                    }
                    Thread.Sleep(1000);
                }
            }
            catch (Exception msg)
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
                {
                    MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in FMRTE folder to support@editor-help.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Error);  
                    return null;
                }), null);

                createErrorLog(msg, "Data Update Thread");
            }
            #endregion

        }

        #endregion
        #region Reset_UI

        /// <summary>
        /// Runs at startup and before each game load. Clearing pagesAlreadyLoaded means that after
        /// a new load every page is refreshed the first time it is selected. searchLoader is
        /// dropped together with the tabs, so the next search opens a new search tab.
        /// </summary>
        private void resetUI()
        {
            try
            {
                if (pagesAlreadyLoaded == null)
                    pagesAlreadyLoaded = new List<Pages.basePage>();
                else
                    pagesAlreadyLoaded.Clear();


                lblCurrentName.Content = "Football Manager - Real Time Editor v4.0";
                
                mainTabControl.Items.Clear();
                
                setDefaultTopBar();

                searchLoader = null;

                addAboutTab(null);

            }
            catch (System.Exception msg)
            {
                MessageBox.Show(msg.Message);
            }
        }

        #endregion
    }
}
