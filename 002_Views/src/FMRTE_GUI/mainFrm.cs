/*
 * The main window of the editor. The constructor registers handlers for unhandled exceptions,
 * builds the XAML UI, and listens at window level for tab-close and selection-change routed
 * events. It also stores itself as the shared instance that GetInstance returns. Ctrl plus the
 * mouse wheel or middle button drives the UI scale slider. reloadSkin loads the skin's resource
 * dictionaries into the application's merged dictionaries, swaps unresolved fonts for copies in
 * the local Fonts folder, and caches the skin's brushes in static fields. Tab bookkeeping keeps
 * searchLoader pointing at an open search page, and resetUI clears every tab back to the About
 * tab.
 */
using LicenseManager = GarsaNia.LicenseManager.LicenseManager;
using FMRTE_Framework.Settings;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.ComponentModel;
using System.Linq;
using System.Threading;

using FMRTE_Framework;
using FMRTE_GUI.Pages;
using FMRTE_GUI.UserControls;
using FMRTE_GUI.CustomControls.CloseableTabItem;
using FMRTE_Framework.GameObjects;
using System.Reflection;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Xml.Linq;
using Brushes = System.Windows.Media.Brushes;
using System.Collections.Concurrent;
using FMRTE_GUI.windows;
using FMRTE_Framework.Freezer;
using System.Windows.Media.Effects;
namespace FMRTE_GUI
{
    /// <summary>
    /// Interaction logic for frm_main.xaml, the MAIN and HOME window of the application
    /// </summary>
    partial class mainFrm : Window
    {
        private Pages.basePage paginaActual { get; set; }
        public static Dictionary<Type, object> lastScreen = new Dictionary<Type, object>();
        public static string buildV = string.Empty;
        /// <summary>
        /// Backing field for GetInstance: null until the first mainFrm constructor finishes
        /// InitializeComponent, then the most recently constructed window.
        /// </summary>
        private static mainFrm _instance = null;
        public static mainFrm GetInstance() { return _instance; }

        public static FMRTE_Framework.Freezer.Freezer freezer;

        public const int LANG_VERSION = 513000;
        public const string FMRTE_version = "FM RTE ";
        /// <summary>
        /// The editor version a skin must be made for (SkinInfo.xml's RequiredFMRTEVersion) to be listed.
        /// </summary>
        public const string FMRTE_FrameworkVersion = "4.0";
        public static FMDataContext fmDataContext;

        private int CurrentSaveGameID { get; set; }
        private bool gameLoaded { get; set; }
        private BackgroundWorker worker_dataUpdate;
        public static System.Threading.Thread bufferingThread;
        public FMRTE_GUI.Pages.searchPage searchLoader = null;
        private BackgroundWorker worker_Freezer;
        private BackgroundWorker worker_FMRTEUpdate;
        private BackgroundWorker worker_StartupNotices;
        public static windows.wnd_serach wnd;
        private windows.wnd_massChanges wndMassEdit;

        /// <summary>
        /// Null until the first resetUI call creates it; later resets clear the same list instead
        /// of replacing it.
        /// </summary>
        List<basePage> pagesAlreadyLoaded = null;

        /// <summary>
        /// Static brushes, filled by reloadSkin from the application resources after each skin
        /// load. TryFindResource returns null for a missing key, so any of these can be null when a
        /// skin lacks that key.
        /// </summary>
        public static SolidColorBrush ProfileColors_low_attribute,
                                      ProfileColors_normal_attribute,
                                      ProfileColors_good_attribute,
                                      ProfileColors_excellent_attribute,
                                      ProfileColors_special_attribute,
                                      Colors_Scout_LowRating,
                                      Colors_Scout_VeryLowRating,
                                      Colors_Scout_NormalRating,
                                      Colors_Scout_GoodRating,
                                      Colors_Scout_VeryGoodRating,
                                      Colors_Scout_ExcellentRating,
                                      MenuSubItemBrushColor;

        LicenseManager licenseManager = null;
        int currentDisplayed_BaseObjectAddress = -1;
        bool useTransparency = true;
        wndActionsManager windowActionsManager = null;
        wndFreezer windowFreezerManager = null;
        private Thread th_loadRemainingGameData;
        private CloseableTabItem notificationsTab = null;

        private BackgroundWorker workerSearchCity;
        private BackgroundWorker workerSearchClubs;
        private BackgroundWorker workerSearchNation;
        private BackgroundWorker workerSearchCompetitions;
        private BackgroundWorker workerSearchPlayers;
        private BackgroundWorker workerSearchStaff;
        private BackgroundWorker workerSearchInjuries;
        private BackgroundWorker workerSearchWeather;
        private BackgroundWorker workerSearchOfficial;
        private BackgroundWorker workerSearchStadiums;
        private BackgroundWorker workerSearchAgents;
        private BackgroundWorker workerSearchAwards;
        private BackgroundWorker workerSearchMediaSources;
        private int lastPlayerContextMenuShortlists;
        private ContextMenu playerContextMenu;
        private MenuItem clubJob;
        private MenuItem nationalJob;
        private ContextMenu staffContextMenu = new ContextMenu();

        public mainFrm()
        {
            // Covers three sources of unhandled exceptions: the WPF dispatcher of the constructing
            // thread, Windows Forms thread exceptions, and any thread in the AppDomain. They are
            // hooked before any UI is built.
            Dispatcher.CurrentDispatcher.UnhandledException += CurrentDispatcher_UnhandledException;
            System.Windows.Forms.Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            InitializeComponent();
            serachOptionsPopup();
            uiScaleSlider.MouseDoubleClick += RestoreScalingFactor;
            // Routed events bubble, so one window-level handler catches the close event of every
            // CloseableTabItem. It also catches SelectionChanged from any Selector inside the
            // window, including list and combo boxes, which is why SelectedTabChanged filters by
            // source type.
            this.AddHandler( CloseableTabItem.CloseTabEvent, new RoutedEventHandler( CloseTab ) );
            this.AddHandler( Selector.SelectionChangedEvent, new RoutedEventHandler( SelectedTabChanged ) );

            // Set after InitializeComponent, so code that calls GetInstance while the XAML is
            // loading still sees the previous value.
            _instance = this;
            paginaActual = null;
        }

        static string getFMRTEVersion()
        {
            // Returns the executing assembly's version in major.minor.build.revision form.
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        void RestoreScalingFactor( object sender, MouseButtonEventArgs args )
        {
            (sender as Slider).Value = 1;
        }

        protected override void OnPreviewMouseWheel( MouseWheelEventArgs args )
        {
            // The base handler runs first, and the event is not marked handled, so controls under
            // the pointer still scroll.
            base.OnPreviewMouseWheel( args );
            // Ctrl key + mouse looks better when using the trackpad
            if ( Keyboard.IsKeyDown( Key.LeftCtrl ) || Keyboard.IsKeyDown( Key.RightCtrl ) )
            {
                // Each wheel event moves the scale by a fixed 0.1 whatever the size of Delta;
                // three notches up from 1.0 give 1.3. The slider's own Minimum and Maximum clamp
                // the result.
                uiScaleSlider.Value += args.Delta > 0 ? 0.1 : -0.1;
            }
        }

        /// <summary>
        /// Restores the scaling factor when using middle button scroller + CTRL key
        /// </summary>
        /// <param name="args"></param>
        protected override void OnPreviewMouseDown( MouseButtonEventArgs args )
        {
            base.OnPreviewMouseDown( args );
            if ( Keyboard.IsKeyDown( Key.LeftCtrl ) || Keyboard.IsKeyDown( Key.RightCtrl ) )
            {
                // Ctrl plus a middle click does the same as double-clicking the slider: the scale
                // goes back to 1.
                bool mouseClick = args.MiddleButton == MouseButtonState.Pressed;
                if ( mouseClick )
                {
                    RestoreScalingFactor( uiScaleSlider, args );
                }
            }
        }

        public static string getFullThemePath
        {
            // Joins the application base directory with the relative theme path, giving an
            // absolute path to a styles file under the Skins folder.
            get { return System.IO.Path.Combine( AppDomain.CurrentDomain.BaseDirectory, CurrentThemePath ); }
        }

        public static string CurrentThemePath
        {
            get
            {
                // A null or empty setting falls back to the default skin. Otherwise the setting
                // holds the subfolder and file name, so "Default\\styles.xaml" yields the same
                // path as the fallback.
                if ( FMRTESettings.Config.SkinInUse == null || FMRTESettings.Config.SkinInUse == string.Empty )
                    return "Skins\\Default\\styles.xaml";

                return "Skins\\" + FMRTESettings.Config.SkinInUse;
            }
        }

        public void reloadSkin( bool starting = false )
        {
            // On startup (starting = true) the four image dictionaries and the theme are merged
            // into a cleared collection. Otherwise only the theme dictionary is replaced. In both
            // cases the static brushes are refreshed from the result, and any failure is logged
            // with a skin-specific message.
            ResourceDictionary dic = new ResourceDictionary();
            ResourceDictionary basicImages = null, rowImages = null, buttonImages = null, NationsFlags = null;

            try
            {
                if ( starting )
                {
                    basicImages = new ResourceDictionary();
                    rowImages = new ResourceDictionary();
                    buttonImages = new ResourceDictionary();
                    NationsFlags = new ResourceDictionary();

                    // If one image dictionary fails to load, it and the ones after it stay empty,
                    // but all four are still merged below; the failure is logged.
                    try
                    {
                        Uri uri = new Uri( @"Skins\basic_images.xaml", UriKind.Relative );
                        basicImages.Source = uri;

                        Uri rows = new Uri( @"Skins\rows_images.xaml", UriKind.Relative );
                        rowImages.Source = rows;

                        Uri buttons = new Uri( @"Skins\buttons_images.xaml", UriKind.Relative );
                        buttonImages.Source = buttons;

                        Uri flags = new Uri( @"Skins\flags_images.xaml", UriKind.Relative );
                        NationsFlags.Source = flags;
                    }
                    catch ( Exception exc ) { createErrorLog( exc ); }
                }

                try
                {
                    // Assigning Source loads the XAML file immediately. If it fails, the setting
                    // is reset to the default skin and loaded again; if the default also fails,
                    // the outer catch logs it and the static brushes keep their old values.
                    Uri uri = new Uri( getFullThemePath, UriKind.Absolute ); // throws exception if the file is not found
                    dic.Source = uri;
                }
                catch ( Exception )
                {
                    // Reset to default theme
                    FMRTESettings.Config.SkinInUse = "Default\\styles.xaml";
                    Uri uri = new Uri( getFullThemePath, UriKind.Absolute );
                    dic.Source = uri;
                }

                // Fonts are corrected before the dictionary is merged, so controls never resolve
                // the unfixed font families.
                FixFonts( dic );

                if ( starting )
                {
                    // Only when the application starts
                    Application.Current.Resources.MergedDictionaries.Clear();
                    // Order matters: in WPF, a later merged dictionary wins for a duplicated key,
                    // so the image dictionaries added after the theme take precedence over it.
                    Application.Current.Resources.MergedDictionaries.Add( dic );
                    Application.Current.Resources.MergedDictionaries.Add( basicImages );
                    Application.Current.Resources.MergedDictionaries.Add( rowImages );
                    Application.Current.Resources.MergedDictionaries.Add( buttonImages );
                    Application.Current.Resources.MergedDictionaries.Add( NationsFlags );
                }
                else
                {
                    // renew skin
                    for ( int i = 0; i < Application.Current.Resources.MergedDictionaries.Count; i++ )
                    {
                        ResourceDictionary d = Application.Current.Resources.MergedDictionaries[i];
                        if ( Application.Current.Resources.MergedDictionaries[0].Source.ToString().Contains( "Skins" ) )
                        {
                            Application.Current.Resources.MergedDictionaries.RemoveAt( i );
                            break;
                        }
                    }
                    // The new theme is appended last, so its keys take precedence over the image
                    // dictionaries that remain merged.
                    Application.Current.Resources.MergedDictionaries.Add( dic );
                }

                // Looked up through the application resources after merging, so these brushes
                // reflect the dictionary just added. A resource that exists under one of these
                // keys but is not a SolidColorBrush throws on the cast, which leaves this and the
                // later brushes unassigned.
                ProfileColors_low_attribute = (SolidColorBrush)Application.Current.TryFindResource( "Player_Attributes_Low" );
                ProfileColors_normal_attribute = (SolidColorBrush)Application.Current.TryFindResource( "Player_Attributes_Normal" );
                ProfileColors_good_attribute = (SolidColorBrush)Application.Current.TryFindResource( "Player_Attributes_Good" );
                ProfileColors_excellent_attribute = (SolidColorBrush)Application.Current.TryFindResource( "Player_Attributes_Excellent" );
                ProfileColors_special_attribute = (SolidColorBrush)Application.Current.TryFindResource( "Player_Attributes_Special" );

                Colors_Scout_VeryLowRating = (SolidColorBrush)Application.Current.TryFindResource( "Player_Rating_VeryLow" );
                Colors_Scout_LowRating = (SolidColorBrush)Application.Current.TryFindResource( "Player_Rating_Low" );
                Colors_Scout_NormalRating = (SolidColorBrush)Application.Current.TryFindResource( "Player_Rating_Normal" );
                Colors_Scout_GoodRating = (SolidColorBrush)Application.Current.TryFindResource( "Player_Rating_Good" );
                Colors_Scout_VeryGoodRating = (SolidColorBrush)Application.Current.TryFindResource( "Player_Rating_VeryGood" );
                Colors_Scout_ExcellentRating = (SolidColorBrush)Application.Current.TryFindResource( "Player_Rating_Excellent" );

                MenuSubItemBrushColor = (SolidColorBrush)Application.Current.TryFindResource( "NormalFontColor" );
            }
            catch ( Exception exc )
            {
                createErrorLog( exc, "There was a problem with the skin styles.xaml : " );
            }
        }

        private void FixFonts( ResourceDictionary skinDic )
        {
            try
            {
                // Keys are copied into a list first, because entries are reassigned inside the
                // loop and assigning while enumerating the live Keys collection would modify it
                // during enumeration.
                foreach ( var key in skinDic.Keys.Cast<object>().ToList() )
                {
                    if ( skinDic[key] is System.Windows.Media.FontFamily )
                    {
                        var f = (System.Windows.Media.FontFamily)(skinDic[key]);
                        var source = f.Source;

                        bool found = false;
                        // A family counts as resolved when any of its family names contains its
                        // Source string; otherwise a local copy is searched for.
                        foreach ( var font in f.FamilyNames )
                        {
                            if ( font.Value.Contains( source ) )
                            {
                                found = true;
                                break;
                            }
                        }

                        // replace in skin source font names
                        if ( !found )
                        {
                            var localFonts = AppDomain.CurrentDomain.BaseDirectory + "\\Fonts\\";
                            System.Windows.Media.FontFamily localFont = null;
                            // Scans the font families in the Fonts folder under the base
                            // directory. The first whose Source contains the skin's font name
                            // replaces the resource; with no match the skin's entry is left
                            // unchanged.
                            foreach ( var font in Fonts.GetFontFamilies( new Uri( localFonts ), "./" ) )
                            {
                                if ( font.Source.Contains( source ) )
                                {
                                    localFont = font;
                                    break;
                                }
                            }
                            if ( localFont != null )
                            {
                                skinDic[key] = localFont;
                            }
                        }
                    }
                }
            }
            catch ( Exception exc )
            {
                // On an exception, replacements already made stay in the dictionary and the
                // remaining keys are skipped.
                createErrorLog( exc );
            }
        }

        public void UpdateNumberOfNotifications( int num = -1 )
        {
            // A negative num re-parses the button text and writes it back, so "007" becomes "7".
            // Text that does not parse, such as the empty string, is left as it is.
            if ( num < 0 )
            {
                int currentnotifs = 0;
                if ( Int32.TryParse( (string)btnNotifications.Content, out currentnotifs ) )
                {
                    btnNotifications.Content = ( currentnotifs ).ToString();
                }
            }
            else
            {
                // Zero clears the text so no count is shown; 3 shows "3".
                if ( num >= 1 )
                    btnNotifications.Content = num.ToString();
                else
                    btnNotifications.Content = string.Empty;
            }
        }

        private void resetUI()
        {
            try
            {
                // Forgets the notifications tab, so a later notification has to create a new one.
                notificationsTab = null;
                if ( pagesAlreadyLoaded != null )
                    pagesAlreadyLoaded.Clear();
                else
                    pagesAlreadyLoaded = new List<basePage>();

                lblCurrentName.Content = "F.M. Real Time Editor";

                // Removes every tab, including any search page, which is why searchLoader is
                // cleared in the next steps.
                mainTabControl.Items.Clear();
                setDefaultTopBar();
                this.searchLoader = null;

                // After a reset the About tab is the only tab left open.
                addAboutTab();
            }
            catch (Exception ex)
            {
                // Errors during the reset are shown to the user instead of being logged.
                MessageBox.Show( ex.Message );
            }
        }

        private void CloseTab( object source, RoutedEventArgs args )
        {
            // The routed event's Source is the CloseableTabItem that raised it, not the window.
            TabItem tabItem = args.Source as TabItem;
            if ( tabItem != null )
            {
                TabControl tabControl = tabItem.Parent as TabControl;
                if ( tabControl != null )
                    tabControl.Items.Remove( tabItem );

                // Clearing Content detaches the page from the removed tab.
                tabItem.Content = null;
                tabItem = null;
            }
            // Runs after the removal, so searchLoader can no longer point at the page that was
            // just closed.
            detectCurrentSearchTab();
        }

        /// <summary>
        /// Searches all the new data tabs and sets searchLoader to the last one
        /// </summary>
        private void detectCurrentSearchTab()
        {
            // Goes by the code: picks the first tab, in tab order, whose content is a searchPage,
            // and stays null when none is open.
            searchLoader = null;
            foreach ( TabItem tabItem in mainTabControl.Items )
            {
                if ( tabItem.Content is searchPage )
                {
                    searchLoader = tabItem.Content as searchPage;
                    break;
                }
            }
        }

        private void SelectedTabChanged( object source, RoutedEventArgs args )
        {
            try
            {
                // Only selection changes raised by a TabControl go on to SelectedTabChangedAux;
                // those bubbling from other selectors have a different Source and are ignored.
                TabControl tabItem = args.Source as TabControl;
                if ( tabItem != null )
                {
                    SelectedTabChangedAux( tabItem );
                }
            }
            catch ( Exception )
            {
                // Rethrown with throw; so the original stack trace is kept.
                throw;
            }
        }
    }
}
