/*
 * Hosts the editor's main window: the constructor wires global error handlers and routed tab
 * events, and everything else is driven from those events. Selecting a tab hands the tab control
 * to LoadSelectedTab, which turns a page name or a pair stored as tab content into a page instance
 * by reflection, makes it the current page and asks for a reload when needed. Closing a tab
 * removes it and rescans the tabs for the embedded search page. ApplySkin rebuilds the
 * application-wide merged resource dictionaries from the chosen skin and the language, font and
 * shared files, repairs unresolved font families, and copies named brushes into static fields that
 * other code reads. Ctrl with the mouse wheel or middle button steps or resets the zoom slider.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Threading;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Threading;

using FMRTE_GUI;
using FMRTE_GUI.Pages;
using FMRTE_GUI.UserControls;
using FMRTE_GUI.CustomControls.CloseableTabItem;

namespace Dialogs
{
	/// <summary>
	/// Logica de interacción para wndMain.xaml
	/// </summary>
	internal sealed partial class wndMain : Window, IShell
	{
		/// <summary>
		/// The handlers are attached before InitializeComponent, so errors raised while the XAML
		/// loads already reach them. The dispatcher handler belongs to the thread that builds the
		/// window, Application.ThreadException covers Windows Forms message loops, and the
		/// AppDomain event only reports an exception without keeping the process alive.
		/// </summary>
		public wndMain()
		{
            //Capturar errors del UI thread
            System.Windows.Threading.Dispatcher.CurrentDispatcher.UnhandledException += 
                new System.Windows.Threading.DispatcherUnhandledExceptionEventHandler(OnDispatcherUnhandledException);

            //Capturar errors de los hilos secundarios
            System.Windows.Forms.Application.ThreadException +=
                new System.Threading.ThreadExceptionEventHandler(OnThreadException);

            //Capturar errors de las otras classes
            AppDomain.CurrentDomain.UnhandledException +=
                new UnhandledExceptionEventHandler(OnUnhandledException);

            // Named controls such as zoomSlider are only available after this call, so the steps
            // below that touch them must follow it.
            this.InitializeComponent();

            this.InitializeFilterPopup();

            this.zoomSlider.MouseDoubleClick += new MouseButtonEventHandler(ResetZoomOnDoubleClick);

			//Registrar el evento para cuando se cierren las pestañas
            this.AddHandler(CloseableTabItem.CloseTabEvent, new RoutedEventHandler(this.OnCloseTabRequested));
            //Registrar el evento para cuanto se cambian las pestañas
            this.AddHandler(System.Windows.Controls.Primitives.Selector.SelectionChangedEvent, new RoutedEventHandler(this.OnTabControlSelectionChanged));

			// instance is set last, so GetInstance returns null until a wndMain has finished
			// constructing, and afterwards it returns the most recently constructed one.
			instance = this;
			this.paginaActual = null;
		}
		
        #region Dictionaries&Variables

		/// <summary>
		/// Static, so one registry is shared by every wndMain; being keyed by Type, it holds at
		/// most one object per type.
		/// </summary>
		public static Dictionary<Type, object> ServiceRegistry = new Dictionary<Type, object>();
		public static string ErrorContext = String.Empty;
		public searchPage SearchPage = null;

		/// <summary>
		/// Pages already loaded. It is null until resetUI creates it, and LoadSelectedTab treats a
		/// page missing from it as needing a reload.
		/// </summary>
		private List<basePage> pageHistory = null;
		private int currentPageIndex = -1;	            
        private static wndMain instance = null;
        public static wndMain GetInstance()
        {
			wndMain current = instance;
            return current;
        }

        public static AppSession CurrentSession;
        public static FMRTE_Framework.Freezer.Freezer ActiveFreezer;
        public static Thread UiThread;
        public static SquadEditorWindow Overlay;
        private AttributeEditWindow wndMassEdit;

        private BackgroundWorker importWorker;
        private BackgroundWorker exportWorker;
        private BackgroundWorker searchWorker;
        private BackgroundWorker saveWorker;

        /// <summary>
        /// ApplySkin fills these from skin resources, and each stays null when its key is missing,
        /// so readers must allow for null.
        /// </summary>
        public static SolidColorBrush BrushPrimary;
        public static SolidColorBrush BrushSecondary;
        public static SolidColorBrush BrushAccent;
        public static SolidColorBrush BrushBorder;
        public static SolidColorBrush BrushHighlight;
        public static SolidColorBrush BrushText;
        public static SolidColorBrush BrushBackground;
        public static SolidColorBrush BrushHeader;
        public static SolidColorBrush BrushSelected;
        public static SolidColorBrush BrushDisabled;
        public static SolidColorBrush BrushWarning;
        public static SolidColorBrush AccentBrush;

        private Thread backgroundThread;
        private BackgroundWorker TaskWorker01;
        private BackgroundWorker TaskWorker02;
        private BackgroundWorker TaskWorker03;
        private BackgroundWorker TaskWorker04;
        private BackgroundWorker playerWorker;
        private BackgroundWorker TaskWorker06;
        private BackgroundWorker TaskWorker07;
        private BackgroundWorker TaskWorker08;
        private BackgroundWorker TaskWorker09;
        private BackgroundWorker TaskWorker10;
        private BackgroundWorker TaskWorker11;
        private BackgroundWorker TaskWorker12;
        private BackgroundWorker TaskWorker13;

        private int ShortlistCount;
        private ContextMenu PrimaryContextMenu;
        private MenuItem ConfigMenuItem;
        private MenuItem SettingsMenuItem;

        private bool componentLoaded;

        private SessionState currentSession;
        private SessionState GetCurrentSession()
        {
			SessionState ret = this.currentSession;
			return ret;
        }
        private void SetCurrentSession(SessionState session)
        {
            this.currentSession = session;
        }

        private wndActionsManager windowActionsManager = null;
        private wndFreezer windowFreezerManager = null;
        
        #region Pagina Actual
        private basePage currentPage;
        /// <summary>
        /// The page shown by the selected tab; LoadSelectedTab sets it and clears it to null when
        /// the selected tab holds content that is not a page.
        /// </summary>
        private basePage paginaActual
        {
            get
            {
				basePage ret = this.currentPage;
            	return ret;
            }
            set
            {
                this.currentPage = value;
            }
        }
        #endregion        

		private CloseableTabItem notificationsTab = null;

		private int currentSaveGameId;
        private int CurrentSaveGameID
        {
            get
            {
				int ret = this.currentSaveGameId;
            	return ret;
            }
            set
            {
                currentSaveGameId = value;
            }
        }

		private bool gameIsLoaded;
        private bool gameLoaded
        {
            get
            {
				bool ret = this.gameIsLoaded;
            	return ret;
            }
            set
            {
                gameIsLoaded = value;
            }
        }

		private bool useTransparency = true;
		private bool isNotifying = false;
		private ContextMenu StaffContextMenu = new ContextMenu();
        #endregion

        #region Controles
        internal wndMain rootWindow;
        internal DockPanel mainDock;
        internal StackPanel sideStack;
        internal Grid contentGrid;
        internal Image logoImage;
        internal Image badgeImage;
        internal Image crestImage;
        internal Canvas BackgroundCanvas;
        internal Canvas overlayCanvas;
        internal Label InfoLabel;
        internal Grid ContentGrid;
        internal Grid rightGrid;
        internal Button BackButton;
        internal Image FlagImage;
        internal Button ClubButton;
        internal Label ClubLabel;
        internal userControlClubBadge ClubBadge;
        internal userControlClubBadgeBackground ClubBadgeBackground;
        internal StackPanel navStack;
        internal Grid navGrid;
        internal StackPanel toolStack;
        internal Button newButton;
        internal Button openButton;
        internal Button saveButton;
        internal Button reloadButton;
        internal Button deleteButton;
        internal Button exportButton;
        internal Grid bottomGrid;
        internal StackPanel bottomStack;
        internal Button playButton;
        internal Button pauseButton;
        internal Button nextButton;
        internal Button previousButton;
        internal Button stopButton;
        internal Button skipButton;
        internal Button pageNumberButton;
        internal MenuItem GamersMenu;
        internal MenuItem editMenuItem;
        internal MenuItem ShortlistsMenuItem;
        internal MenuItem toolsMenuItem;
        internal MenuItem helpMenuItem;
        internal Grid filterGrid;
        internal System.Windows.Controls.Primitives.Popup DonationPopup;
        internal StackPanel FilterPanel;
        internal CheckBox PlayersCheckBox;
        internal CheckBox StaffCheckBox;
        internal CheckBox NationsCheckBox;
        internal CheckBox TeamsCheckBox;
        internal CheckBox CompetitionsCheckBox;
        internal CheckBox OfficialsCheckBox;
        internal CheckBox StadiumsCheckBox;
        internal CheckBox InjuriesCheckBox;
        internal CheckBox WeatherCheckBox;
        internal CheckBox CitiesCheckBox;
        internal CheckBox statusFilter;
        internal Button applyButton;
        internal Button clearButton;
        internal Image previewImage;
        internal Image thumbnailImage;
        internal Image placeholderImage;
        internal TextBox searchTextBox;
        internal Button searchButton;
        internal Button advancedButton;
        internal Button resetButton;
        internal StackPanel resultsStack;
        internal Grid resultsGrid;
        internal DockPanel resultsDock;
        internal Label resultsLabel;
        internal Image primaryImage;
        internal Image secondaryImage;
        internal Image tertiaryImage;
        internal Label StatusLabel;
        internal Label HeaderLabel;
        internal Label summaryLabel;
        internal Slider zoomSlider;
        internal TabControl MainTabs;
        #endregion

        /// <summary>
        /// Returns the running assembly's version as the four-part major.minor.build.revision
        /// string.
        /// </summary>
        private static string GetVersionString()
        {
            string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            return version;
        }
        
		/// <summary>
		/// OnPreviewMouseDown also calls this directly with zoomSlider as sender and mouse-down
		/// arguments, which is why only sender is used; sender must be a Slider.
		/// </summary>
		private void ResetZoomOnDoubleClick(object sender, MouseButtonEventArgs e)
        {
        	Slider thisSlider = sender as Slider;
        	thisSlider.Value = 1.0;
        }

		/// <summary>
		/// The base runs first and e.Handled is left unset, so the scroll still reaches the control
		/// under the mouse. While either Ctrl key is held, each wheel event moves zoom by 0.1
		/// however far the wheel turned: 1.0 becomes 1.1 on wheel-up and 0.9 on wheel-down, and the
		/// slider keeps the value within its own minimum and maximum.
		/// </summary>
		protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
		{
			base.OnPreviewMouseWheel(e);
			bool ctrlPressed = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
            if(ctrlPressed)
			{
				this.zoomSlider.Value += (e.Delta>0) ? 0.1 : -0.1;
			}
		}
		
		/// <summary>
		/// Only Ctrl together with a pressed middle button resets zoom to 1.0; any other click
		/// passes through unchanged.
		/// </summary>
		protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
			base.OnPreviewMouseDown(e);
			bool ctrlPressed = Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
            if(ctrlPressed)
            {
				if(e.MiddleButton == MouseButtonState.Pressed)
                {
            		ResetZoomOnDoubleClick(this.zoomSlider,e);
                }
            }
        }

		/// <summary>
		/// Joins the application path with the relative path from GetSkinName, so a SkinInUse of
		/// Dark gives a path ending in Skins/Dark. ApplySkin builds its skin URI from this path.
		/// </summary>
		public static string GetSkinFolderPath()
        {
        	string skinsDir = Path.Combine(AppPaths.GetApplicationPath(),GetSkinName());
			return skinsDir;
        }
        
        /// <summary>
        /// A null or empty SkinInUse falls back to Skins/Aero; otherwise the setting follows
        /// Skins/, so Blue gives Skins/Blue. ApplySkin looks for this same Skins/ prefix when it
        /// swaps out an older skin dictionary.
        /// </summary>
        public static string GetSkinName()
        {
        	string skinDir;
        	if((AppPaths.CurrentConfiguration.SkinInUse == null) ||
        	   (AppPaths.CurrentConfiguration.SkinInUse == String.Empty))
        	{
        		skinDir = "Skins/Aero";
        	}
        	else
        	{
        		skinDir = "Skins/" + AppPaths.CurrentConfiguration.SkinInUse;	
        	}
        	return skinDir;
        }
        
        /// <summary>
        /// With reloadLanguage true, every application-level merged dictionary is replaced; with
        /// false, only the skin dictionary is swapped and the language, font and shared resources
        /// stay loaded. An exception escaping the inner steps goes to createErrorLog, and brushes
        /// assigned before the failing step keep their new values.
        /// </summary>
        public void ApplySkin(bool reloadLanguage)
        {
			try
			{
				ResourceDictionary skinDictionary = new ResourceDictionary();
	        	ResourceDictionary resourcesDictionary = null;
	        	ResourceDictionary fontsDictionary = null;
	        	ResourceDictionary commonDictionary = null;
				ResourceDictionary openSansResources = null;
				
	        	if(reloadLanguage)
	            {
		        	resourcesDictionary = new ResourceDictionary();
		        	fontsDictionary = new ResourceDictionary();
		        	
		        	commonDictionary = new ResourceDictionary();
		        	openSansResources = new ResourceDictionary();
					// Setting Source loads each file at once. Any exception here is caught and
					// logged, so the dictionary that failed and every one after it in this block
					// are merged below without a Source.
					try
					{
			        	Uri resourcesDictionaryUri = new Uri("DesingUI/Languages/_resources.xaml", UriKind.Relative);
			        	resourcesDictionary.Source = resourcesDictionaryUri;
			
			        	Uri fontsDictionaryUri = new Uri("DesingUI/Fonts/Fonts.xaml", UriKind.Relative);
			        	fontsDictionary.Source = fontsDictionaryUri;
			
			        	Uri commonDictionaryUri = new Uri("DesingUI/Common.xaml", UriKind.Relative);
			        	commonDictionary.Source = commonDictionaryUri;
			        	
			        	Uri openSansDictionaryUri = new Uri("Fonts/OpenSans.xaml", UriKind.Relative);
			        	openSansResources.Source = openSansDictionaryUri;
			        	
					}
					catch(Exception fnf){ LogException(fnf); }
	            }
	        	try
	        	{
		        	// With an application folder of C:\Editor and skin Blue, this becomes
		        	// C:\Editor/Skins/Blue/Skin.xaml. If loading fails, SkinInUse is rewritten to
		        	// Aero, so both the retry and later calls use the default skin; if the retry
		        	// also fails, the outer catch handles it before anything is merged.
		        	Uri skinDictionaryUri = new Uri(GetSkinFolderPath() + "/Skin.xaml", UriKind.Absolute);
		        	skinDictionary.Source = skinDictionaryUri;
	        	}
	        	catch(Exception fnf)
	        	{
	        		AppPaths.CurrentConfiguration.SkinInUse = "Aero";
	        		Uri skinDictionaryUri = new Uri(GetSkinFolderPath() + "/Skin.xaml", UriKind.Absolute);
		        	skinDictionary.Source = skinDictionaryUri;
	        	}
	        	
	        	// Runs before the skin is merged, so the application never sees the unrepaired
	        	// font entries.
	        	ReplaceUnavailableFonts(skinDictionary);
	        	if(reloadLanguage)
	        	{
		        	// Clearing drops every earlier dictionary. The skin is added first, and WPF
		        	// searches merged dictionaries from last to first, so a key that the language,
		        	// font or shared files also define resolves to their version.
		        	System.Windows.Application.Current.Resources.MergedDictionaries.Clear();
		        	
		        	System.Windows.Application.Current.Resources.MergedDictionaries.Add(skinDictionary);
		            System.Windows.Application.Current.Resources.MergedDictionaries.Add(resourcesDictionary);
		        	System.Windows.Application.Current.Resources.MergedDictionaries.Add(fontsDictionary);
		        	System.Windows.Application.Current.Resources.MergedDictionaries.Add(commonDictionary);
		        	System.Windows.Application.Current.Resources.MergedDictionaries.Add(openSansResources);
	        	}
	        	else
	        	{
	        		// Removes only the first merged dictionary whose Source contains Skins/, and
	        		// breaks at once so the index shift from RemoveAt does not matter. If none
	        		// matches, nothing is removed. The new skin goes to the end, where it outranks
	        		// the other dictionaries for any keys they share.
	        		for (int i = 0; i < System.Windows.Application.Current.Resources.MergedDictionaries.Count; i++)
	 	            {
	 	                ResourceDictionary sourceDictionary = System.Windows.Application.Current.Resources.MergedDictionaries[i];
	 	                if (sourceDictionary.Source != null && sourceDictionary.Source.ToString().Contains("Skins/"))
	 	                {
		                	System.Windows.Application.Current.Resources.MergedDictionaries.RemoveAt(i);
	 	                    break;
	 	                }
	 	            }
		            System.Windows.Application.Current.Resources.MergedDictionaries.Add(skinDictionary);
	        	}
				
	            // TryFindResource returns null for a missing key, and the cast passes null
	            // through. A resource of another type makes the cast throw, which skips every
	            // brush after it.
	            BrushPrimary = 
	            	(SolidColorBrush)System.Windows.Application.Current.TryFindResource("History_validationError");
	            BrushSecondary = 
	            	(SolidColorBrush)System.Windows.Application.Current.TryFindResource("History_validationOk");
				BrushAccent = 
					(SolidColorBrush)System.Windows.Application.Current.TryFindResource("History_restored");
				BrushBorder = 
					(SolidColorBrush)System.Windows.Application.Current.TryFindResource("History_asWaiting");
				BrushHighlight = 
					(SolidColorBrush)System.Windows.Application.Current.TryFindResource("History_notFound");
				BrushBackground = 
					(SolidColorBrush)System.Windows.Application.Current.TryFindResource("History_notGenerated");
				BrushText = 
					(SolidColorBrush)System.Windows.Application.Current.TryFindResource("History_exception");
				BrushHeader =
					(SolidColorBrush)System.Windows.Application.Current.TryFindResource("History_fomOtherManager");
				
				BrushSelected = (SolidColorBrush)System.Windows.Application.Current.TryFindResource("DarkBackgroundValue1");
	            BrushDisabled = (SolidColorBrush)System.Windows.Application.Current.TryFindResource("DarkBackgroundValue2");
	            BrushWarning = (SolidColorBrush)System.Windows.Application.Current.TryFindResource("DarkBackgroundValue3");
	            AccentBrush = (SolidColorBrush)System.Windows.Application.Current.TryFindResource("DarkBackgroundValue4");
				
			}
			catch(Exception ex)
			{
				createErrorLog(ex,"Error reloading UI");
			}
        }
        
        /// <summary>
        /// A FontFamily resource counts as unresolved when none of its family names contains its
        /// Source string. For such an entry, the first font packed under DesingUI/Fonts whose
        /// Source contains that string replaces it, and entries with no match are left as they are.
        /// </summary>
        private void ReplaceUnavailableFonts(ResourceDictionary skinDictionary)
        {
        	try
	        {
	        	// The keys are copied into an ArrayList first because the loop writes back into
	        	// skinDictionary, and changing a dictionary while enumerating its own Keys would
	        	// break the enumerator.
	        	System.Collections.IEnumerator keys = new System.Collections.ArrayList(skinDictionary.Keys).GetEnumerator();
	            while (keys.MoveNext())
	            {
		            object currentKey = keys.Current;
	                object resource = skinDictionary[currentKey];
		            // The type comparison is exact, so only FontFamily resources are checked. A
		            // null value throws here and ends the loop through the catch, leaving later
		            // keys unchecked.
		            if(resource.GetType() != typeof(System.Windows.Media.FontFamily))
		            {
		                continue;
		            }
					FontFamily fontReplace = (FontFamily)resource;
					string resourceName = fontReplace.Source;
					
					LanguageSpecificStringDictionary fontFamilyNames = fontReplace.FamilyNames;
					bool resourceNameFound = false;
		            foreach(System.Collections.Generic.KeyValuePair<System.Windows.Markup.XmlLanguage,string> currentFont
		            	in fontFamilyNames)
					{
						// For example, a family whose Source is Foo and whose names include Foo is
						// kept; if no name contains Foo, it is looked up among the packed fonts.
						if(currentFont.Value.Contains(resourceName))
						{
							resourceNameFound = true;
						}
					}
					if(!resourceNameFound)
					{
						FontFamily newFont=null;
						// The ./# location lists every family under the pack URI, and the first
						// whose Source contains the name wins, so several matches resolve in
						// enumeration order.
						foreach(FontFamily currentFont in Fonts.GetFontFamilies(
			            	new Uri("pack://application:,,,/DesingUI/Fonts/"),"./#"))
			            {
							if(currentFont.Source.Contains(resourceName))
							{
								newFont = currentFont;
								break;
							}
			            }
			            if(newFont != null)
			            {
			            	skinDictionary[currentKey] = newFont;
			            }
					}
	            }
	        }
	        catch(Exception e)
	        {
	        	// The error is logged and ApplySkin carries on with the dictionary repaired only
	        	// as far as the loop got.
	        	LogException(e);
	        }
        }

        /// <summary>
        /// A negative value keeps the number already shown: the button text is parsed again, so 07
        /// shows as 7 and non-numeric text stays as it is. Zero empties the button, and values of 1
        /// and above are shown as given, so 3 shows 3.
        /// </summary>
        public void SetPageNumber(int pageNumber)
        {
        	if(pageNumber < 0)
        	{
        		int shownNumber = 0;
        		if(int.TryParse((string)this.pageNumberButton.Content, out shownNumber))
        		{
        			this.pageNumberButton.Content = shownNumber.ToString();
        		}
        	}
        	else if(pageNumber < 1)
        	{
        		this.pageNumberButton.Content = String.Empty;
        	}
        	else
        	{
        		this.pageNumberButton.Content = pageNumber.ToString();
        	}
        }
		
        /// <summary>
        /// Returns the window to an empty state. Afterwards pageHistory is never null, every tab
        /// has been removed before AddEditorTabs(null) runs, and SearchPage is dropped along with
        /// the tabs. Errors appear in a message box rather than being logged.
        /// </summary>
        private void resetUI()
        {
			try
			{
				this.notificationsTab = null;
				if(this.pageHistory != null)
				{
					this.pageHistory.Clear();	
				}
				else
				{
					this.pageHistory = new List<basePage>();
				}
		        this.InfoLabel.Content = "";
			    MainTabs.Items.Clear();
			    ResetColours();
			    SearchPage = null;
			    AddEditorTabs(null);
			}
			catch(Exception ex)
			{
				System.Windows.MessageBox.Show(ex.Message);
			}
        }

        /// <summary>
        /// Reached through the CloseTab routed event registered on the window, so it handles tabs
        /// in any tab control inside it, not only MainTabs. The tab comes from e.Source and is
        /// removed from its own parent.
        /// </summary>
        private void OnCloseTabRequested(object sender, RoutedEventArgs e)
        {
			//guardar la pestaña que se ha de cerrar en un temporal
            TabItem temp = e.Source as TabItem;
            if(temp != null)
            {
			    TabControl parent = temp.Parent as TabControl;
			    if(parent != null)
			    {
				    parent.Items.Remove(temp);
			    }
			    // Clearing Content drops the tab's reference to its page. The search reference
			    // below is refreshed even when e.Source was not a tab.
			    temp.Content = null;
			    temp = null;
            }
            //Verificar la pestaña incrustada de busqueda
            this.UpdateSearchPageReference();
        }

		/// <summary>
		/// Keeps the first top-level tab in MainTabs whose content is a searchPage, or null if
		/// there is none; nested tab controls are not searched. Every item in MainTabs must be a
		/// TabItem for the loop cast to succeed.
		/// </summary>
		private void UpdateSearchPageReference()
		{
			this.SearchPage = null;
            foreach(TabItem currentTab in this.MainTabs.Items)
            {
				if(currentTab.Content is searchPage)
                {
						SearchPage = currentTab.Content as searchPage;
						break;
                }
            }
		}

		#region Manejadores para las pestañas Dinámicas

        /// <summary>
        /// Manejador para cuando se seleccione una pestaña
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTabControlSelectionChanged(object sender, RoutedEventArgs e)
        {
        	try
			{
        	// Registered for Selector.SelectionChangedEvent on the whole window, so selection
        	// changes from list boxes, combo boxes and nested tab controls all bubble up here.
        	// Only a TabControl source is passed on, and exceptions are rethrown unchanged.
        	TabControl mainTabControl = e.Source as TabControl;
            if(mainTabControl != null)
            {
            	this.LoadSelectedTab(mainTabControl);
            	return;
            }
			}
			catch (Exception exc)
			{
				throw ;
			}
        }
        /// <summary>
        /// Acts on the selected tab's Content: a page becomes the current page, and a nested tab
        /// control is followed recursively. A string or KeyValuePair is turned into a page instance
        /// that replaces the content, and the method then calls itself again to handle it as a
        /// page.
        /// </summary>
        private void LoadSelectedTab(TabControl currentTabControl)
        {
        	try
			{
			if(currentTabControl == null)
			{
				return;
			}
        	TabItem selectedItem = (TabItem)currentTabControl.SelectedItem;
        	if(selectedItem == null)
        	{
        		return;
        	}
			#region Cargar pagina en una pestaña
            //Si la pestaña seleccionada es un Page
            if (selectedItem.Content is basePage)
            {
                paginaActual = (basePage)selectedItem.Content;
                // The tab's Tag is copied onto the page on every selection. The reload through
                // btnUpdate_Click runs every time when AlwaysReloadScreens is set, and otherwise
                // only for pages missing from pageHistory; while pageHistory is null, only the
                // setting can trigger it.
                paginaActual.Tag = selectedItem.Tag;
                if(AppPaths.CurrentConfiguration.AlwaysReloadScreens || 
                   (this.pageHistory != null && !this.pageHistory.Contains(paginaActual)))
                {
                	btnUpdate_Click(this.reloadButton,null);
                }
            }
            //Si la pestaña seleccionada es un TabControl  
            else if (selectedItem.Content is TabControl)
            {
                // Only the nested control's own selected tab is loaded; if nothing is selected
                // there, paginaActual keeps its previous value.
                this.LoadSelectedTab(selectedItem.Content as TabControl);
            }

            //Si la pestaña seleccionada es un String se debe de crear la instancia de la pagina y ponerla en la pestaña
            else if (selectedItem.Content is string)
            {
                // The name is tried inside FMRTE_GUI.Pages first and then as given, so playerPage
                // resolves to FMRTE_GUI.Pages.playerPage if that type exists. Without an assembly
                // name, Type.GetType searches only the calling assembly and mscorlib.
                string pageName = (string)selectedItem.Content;
                
                //1. Verificar si se esta intentando instancia la pagina del directorio de las DLL
                Type loadPage = Type.GetType("FMRTE_GUI.Pages." + pageName);
                if (loadPage == null)
                {
                    //2. Verificar si se esta intentando instancia la pagina por si misma
                    loadPage = Type.GetType(pageName);
                }

                // CreateInstance with no arguments needs a public parameterless constructor. If no
                // type is found, the tab keeps its string and paginaActual is left unchanged.
                if (loadPage != null)
                {
                    object tempObject = loadPage.InvokeMember(null,
                        System.Reflection.BindingFlags.CreateInstance, null,
                        null, null);
                    selectedItem.Content = tempObject;
                    // With the content replaced, the recursive call reaches the basePage branch,
                    // which sets paginaActual and triggers the first load; a created object that
                    // is not a basePage clears paginaActual instead.
                    this.LoadSelectedTab(currentTabControl);
                }
            }//Si se intenta cargar un enumerado, primero se convierte a string
            else if (selectedItem.Content is KeyValuePair<int, string>)
            {
                //KeyValuePair<int item1, string item2> ; item1 = tipo clase, item2 = nombre clase
                KeyValuePair<int, string> pair = (KeyValuePair<int, string>)selectedItem.Content;

                //Aplicar la misma logica que para los strings
                string pageName = pair.Value;
                //1. Verificar si se esta intentando instancia la pagina del directorio de las DLL
                Type loadPage = Type.GetType("FMRTE_GUI.Pages." + pageName);
                if (loadPage == null)
                {
                    //2. Verificar si se esta intentando instancia la pagina por si misma
                    loadPage = Type.GetType(pageName);
                }

                if (loadPage != null)
                {
                    // The created type needs a public field named paginaActualSave that accepts an
                    // int; otherwise GetField or SetValue throws and the catch below reports it.
                    // The Key is set before the recursive call, so it is already in place when the
                    // page reloads.
                    object tempObject = loadPage.InvokeMember(null,
                        System.Reflection.BindingFlags.CreateInstance, null,
                        null, null);

                    //Crear la pagina y ponerle el ID del save game en cuestion
                    tempObject.GetType().GetField("paginaActualSave").SetValue(tempObject, pair.Key);
                    selectedItem.Content = tempObject;
                    this.LoadSelectedTab(currentTabControl);
                }
            }
            else
            {
                // Content of any other type, such as a plain control, leaves no current page.
                this.paginaActual = null;
            }
            #endregion
			}
			catch (Exception e)
			{
				// BeginInvoke posts the message to the application dispatcher, so
				// ShowExceptionMessage runs after the current selection change has finished rather
				// than inside it.
				ErrorMessageHandler handler = new ErrorMessageHandler();
				handler.Error = e;
				System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
					new DispatcherOperationCallback(handler.ShowExceptionMessage), null);
			}
        }
        #endregion
    }
}
