/*
 * Sets up the main editor window. The constructor hooks three process-wide crash handlers, builds
 * the XAML layout, and routes tab close and selection events to this window. ApplySkin merges a
 * skin's resource dictionary into the application resources, repairs its font references through
 * FixFontFamilies, and then refreshes the static brushes that other code reads. Zoom is held in
 * ScaleSlider and changed with Ctrl plus the wheel or the middle button. resetUI, OnTabItemClosed
 * and FindSearchPage keep the tab strip, OpenPages and ResultsPage in step, so after a reset or a
 * tab close ResultsPage names the first open search page or is null.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Threading;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using GarsaNia.Managers;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Freezer;
using Newtonsoft.Json;
using FMRTE_GUI.UserControls;
using FMRTE_GUI.Pages;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows.Shell;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace Dialogs
{
    internal sealed partial class MainWindow3 : Window, IDialogHost, IAppWindow, IComponentConnector
	{
		private MenuItem PlayerFavoritesMenu;

		private MenuItem HideMenuItem;

		private MenuItem ClubFavoritesMenu;

		private MenuItem CloseMenuItem;

		private FavoritesManager Favorites;

		public static AppConfig Config;

		/// <summary>
		/// Points at the first tab whose content is a searchPage. FindSearchPage recomputes it
		/// after every tab close, and resetUI sets it to null.
		/// </summary>
		public searchPage ResultsPage;

		public static FMRTE_Framework.Freezer.Freezer Freezer;

		private BackgroundWorker ClubLoadWorker;

		public static Thread LoaderThread;

		private BackgroundWorker PlayerLoadWorker;

		private BackgroundWorker KitLoadWorker;

		private BackgroundWorker SaveWorker;

		/// <summary>
		/// Stays null until resetUI first runs. resetUI then creates the list, or empties the
		/// existing one, so a maintainer should not assume it is non-null before the first reset.
		/// </summary>
		private List<basePage> OpenPages = null;

		private int CurrentMemoryAddress = -1;

		private bool useTransparency = true;

		private MainWindow2 wndMassEdit;

		/// <summary>
		/// The brushes from here to AccentBrush2 are static, so every window reads one shared set.
		/// ApplySkin overwrites all of them after each skin load, and any brush whose key the skin
		/// lacks becomes null.
		/// </summary>
		public static SolidColorBrush AccentBrush;

		public static SolidColorBrush PrimaryBrush;

		public static SolidColorBrush SecondaryBrush;

		public static SolidColorBrush HighlightBrush;

		public static new SolidColorBrush BorderBrush;

		public static SolidColorBrush BackgroundBrush;

		public static SolidColorBrush TextBrush;

		public static SolidColorBrush HoverBrush;

		public static SolidColorBrush SelectedBrush;

		public static SolidColorBrush WarningBrush;

		public static SolidColorBrush ErrorBrush;

		public static SolidColorBrush AccentBrush2;

		private bool IsClosing = false;

		private Thread LoaderThreadTwo;

		private BackgroundWorker ImageLoadWorker;

		private BackgroundWorker PlayerSearchWorker;

		private BackgroundWorker CompetitionSearchWorker;

		private BackgroundWorker BadgeWorker;

		private BackgroundWorker NationSearchWorker;

		private BackgroundWorker OfficialSearchWorker;

		private BackgroundWorker ExportWorker;

		private BackgroundWorker AgentSearchWorker;

		private BackgroundWorker CitySearchWorker;

		private BackgroundWorker StaffSearchWorker;

		private BackgroundWorker CacheWorker;

		private BackgroundWorker IndexWorker;

		private BackgroundWorker CleanupWorker;

		public static EditorDialog EditorWindow;

		private int RetryCount;

		/// <summary>
		/// Static and shared across the whole process, with one entry per Type key. Adding a second
		/// object for the same type with Add throws.
		/// </summary>
		public static Dictionary<Type, Object> ServiceRegistry = new Dictionary<Type, Object>();

		public static string AppVersion = string.Empty;

		private ContextMenu TabContextMenu;

		private MenuItem CopyMenuItem;

		private MenuItem PasteMenuItem;

		private ContextMenu TrayMenu = new ContextMenu();

		private ClosableTabItem notificationsTab = null;

		/// <summary>
		/// Set by the constructor and returned by GetCurrent. If the window is built again, it
		/// holds the most recent instance.
		/// </summary>
		private static MainWindow3 CurrentWindow = null;

		internal MainWindow3 MainInstance;
		internal DockPanel RootDock;
		internal StackPanel LeftPanel;
		internal Grid MainGrid;
		internal Image LogoImage;
		internal Image BannerImage;
		internal Image CrestImage;
		internal Canvas BackgroundCanvas;
		internal Canvas OverlayCanvas;
		internal Label StatusLabel;
		internal Grid DetailGrid;
		internal Grid BodyGrid;
		internal Button NationButton;
		internal Image HomeImage;
		internal Button ClubButton;
		internal Label LeagueLabel;
		internal userControlClubBadge ClubBadge;
		internal userControlClubBadgeBackground ClubBadgeBackground;
		internal StackPanel ToolbarPanel;
		internal Grid ContentGrid;
		internal StackPanel SidebarPanel;
		internal Button HomeButton;
		internal Button SquadButton;
		internal Button ActionButton;
		internal Button FixturesButton;
		internal Button TablesButton;
		internal Button SettingsButton;
		internal Grid FooterGrid;
		internal StackPanel MenuPanel;
		internal Button NewGameButton;
		internal Button LoadGameButton;
		internal Button SaveGameButton;
		internal Button ExitButton;
		internal Button RefreshButton;
		internal Button ZoomInButton;
		internal Button ZoomLabelButton;
		internal MenuItem FavoritesMenu;
		internal MenuItem ViewMenuItem;
		internal MenuItem ShortlistsMenu;
		internal MenuItem HelpMenuItem;
		internal MenuItem LanguageMenuItem;
		internal Grid FilterGrid;
		internal Popup FilterPopup;
		internal StackPanel FilterPanel;
		internal CheckBox PlayersCheckBox;
		internal CheckBox ShowPlayersCheck;
		internal CheckBox NationsCheckBox;
		internal CheckBox ShowFreeAgentsCheck;
		internal CheckBox CompetitionsCheckBox;
		internal CheckBox OfficialsCheckBox;
		internal CheckBox ShowLoanedCheck;
		internal CheckBox InjuriesCheckBox;
		internal CheckBox ShowSuspendedCheck;
		internal CheckBox CitiesCheckBox;
		internal CheckBox ShowFavouritesCheck;
		internal Button ApplyFilterButton;
		internal Button ResetFilterButton;
		internal Image HelpImage;
		internal Image WarningImage;
		internal Image ErrorImage;
		internal TextBox SearchTextBox;
		internal Button SearchButton;
		internal Button ClearSearchButton;
		internal Button AdvancedSearchButton;
		internal StackPanel SearchPanel;
		internal Grid SearchGrid;
		internal DockPanel SearchDock;
		internal Label ResultsLabel;
		internal Image ResultsImage;
		internal Image EmptyImage;
		internal Image LoadingImage;
		internal Label CountLabel;
		internal Label InfoLabel;
		internal Label DetailLabel;
		internal Slider ScaleSlider;
		internal TabControl MainTabs;

		private bool isComponentLoaded;

		public MainWindow3()
		{
			try
			{
				// The crash handlers are attached before InitializeComponent so that a failure
				// while the XAML loads is reported through them as well as through the catch
				// below.
				System.Windows.Threading.Dispatcher.CurrentDispatcher.UnhandledException += OnDispatcherException;
				System.Windows.Forms.Application.ThreadException += OnThreadException;
				AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
				this.InitializeComponent();
				WireFilterEvents();
				ScaleSlider.MouseDoubleClick += OnZoomSliderDoubleClick;
				// ClosableTabItem raises CloseTabEvent as a routed event, so one handler on the
				// window catches the close from every tab without wiring each tab.
				this.AddHandler(ClosableTabItem.CloseTabEvent, new System.Windows.RoutedEventHandler(this.OnTabItemClosed));
				// SelectionChanged bubbles up from any Selector inside the window, including list
				// boxes and combo boxes. OnTabSelectionChanged therefore acts only when the source
				// is a TabControl.
				this.AddHandler(System.Windows.Controls.Primitives.Selector.SelectionChangedEvent, new System.Windows.RoutedEventHandler(this.OnTabSelectionChanged));
				CurrentWindow = this;
				paginaActual = null;
				
			}
			catch (Exception fe)
			{
				LogError(fe);
				MessageBox.Show("Hi there! Looks like this is the first time running FMRTE" + Environment.NewLine + Environment.NewLine + "Error Info:" + fe.Message + Environment.NewLine + Environment.NewLine + "FMRTE will close now...", "ERROR STARTING FMRTE", MessageBoxButton.OK, MessageBoxImage.Error);
				// Environment.Exit ends the process with code -1 straight after the message box.
				Environment.Exit(-1);
				System.Windows.Application.Current.Shutdown();
			}
		}
		public static MainWindow3 GetCurrent() { return CurrentWindow; }
		private LicenseManager navigation;
		private LicenseManager GetNavigation() { return navigation; }
		private void SetNavigation(LicenseManager value) { navigation = value; }

		private basePage currentPage;
		/// <summary>
		/// Wraps currentPage. The constructor clears it so that no page counts as current until one
		/// is opened.
		/// </summary>
		private basePage paginaActual { get { return currentPage; } set { currentPage = value; } }

		private int currentSaveGameId;
		private int CurrentSaveGameID
		{
			get { return currentSaveGameId; }
			set { currentSaveGameId = value; }
		}
		private bool gameLoadedFlag;
		private bool gameLoaded { get { return gameLoadedFlag; } set { gameLoadedFlag = value; } }



		

		FMRTE_GUI.wndActionsManager windowActionsManager = null;
		FMRTE_GUI.wndFreezer windowFreezerManager = null;

		private static string GetVersion()
		{
			return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}

		private void OnZoomSliderDoubleClick(object sender, MouseButtonEventArgs e)
		{
			ScaleSlider.Value = 1;
		}
		protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
		{
			base.OnPreviewMouseWheel(e);
			// Each wheel event moves the zoom by a fixed 0.1 whatever the size of Delta. Starting
			// at 1.0, three notches up give 1.3; the Slider keeps the value within its own Minimum
			// and Maximum.
			if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
				ScaleSlider.Value += e.Delta > 0 ? .1 : -.1;
		}
		protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
		{
			base.OnPreviewMouseDown(e);
			// Holding Ctrl and pressing the middle button resets the zoom to 1, the same as
			// double-clicking the slider.
			if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
				if (e.MiddleButton == MouseButtonState.Pressed)
					OnZoomSliderDoubleClick(ScaleSlider, e);
		}

		public static string GetSkinPath()
		{
			// Joins the base folder with the relative skin path, for example the base folder plus
			// Skins\ThemeBlue.xaml when no skin is set.
			return System.IO.Path.Combine(AppContext2.GetBaseFolder(), GetSkinFolder());
		}
		public static string GetSkinFolder()
		{
			// A null or empty setting falls back to the default skin. Otherwise the stored name is
			// placed under Skins\, so "Dark.xaml" becomes Skins\Dark.xaml.
			if (AppContext2.UserSettings.SkinInUse == null || AppContext2.UserSettings.SkinInUse == string.Empty)
				return @"Skins\ThemeBlue.xaml";
			else
				return @"Skins\" + AppContext2.UserSettings.SkinInUse;
		}

		public void ApplySkin(bool isNew)
		{
			try
			{
				ResourceDictionary themeDict = new ResourceDictionary();


                Uri uri = null;
				ResourceDictionary DataGridDict = null;
				ResourceDictionary ToggleDict = null;
				ResourceDictionary Expression = null;
				ResourceDictionary ExtraDict = null;

                // Only a fresh load builds the four extra dictionaries. A failure while setting
                // their sources is swallowed, which leaves any later dictionary without a Source
                // while it is still merged below.
                if (isNew)
				{
					
					DataGridDict = new ResourceDictionary();
					ToggleDict = new ResourceDictionary();
					Expression = new ResourceDictionary();
					ExtraDict = new ResourceDictionary();
                    try
                    {
						uri = new Uri("ThemeBlue.xaml", UriKind.Relative);
						DataGridDict.Source = uri;


						uri = new Uri("SlimScrollBar.xaml", UriKind.Relative);
						ToggleDict.Source = uri;


						uri = new Uri("ContextMenuStyle.xaml", UriKind.Relative);
						Expression.Source = uri;


						uri = new Uri(StringTable.Get(251857144), UriKind.Relative);
						ExtraDict.Source = uri;

					}
					catch (Exception)
					{
					}
				}

				try
				{
					// The skin is loaded from an absolute URI built from two string-table entries
					// around the skin folder.
					uri = new Uri(StringTable.Get(251860469) + GetSkinFolder() + StringTable.Get(251857113), @UriKind.Absolute);
					themeDict.Source = uri;
				}
				catch (Exception)
				{
					// If the configured skin cannot be loaded, the default skin path is written
					// into the setting and the URI is built once more. A second failure falls
					// through to the outer catch and is logged.
					AppContext2.UserSettings.SkinInUse = @"ThemeBlue.xaml";

					uri = new Uri(StringTable.Get(251860469) + GetSkinFolder() + StringTable.Get(251857113), @UriKind.Absolute);
					themeDict.Source = uri;
				}

				// Fonts are repaired before the dictionary is merged, so controls never resolve
				// the unrepaired FontFamily entries.
				FixFontFamilies(themeDict);

				if (isNew)
				{
					// On a fresh load every merged dictionary is replaced. WPF lets later merged
					// dictionaries win a key lookup, so the four extra dictionaries added after
					// the theme override any keys they share with it.
					System.Windows.Application.Current.Resources.MergedDictionaries.Clear();
					System.Windows.Application.Current.Resources.MergedDictionaries.Add(themeDict);
					System.Windows.Application.Current.Resources.MergedDictionaries.Add(DataGridDict);
					System.Windows.Application.Current.Resources.MergedDictionaries.Add(ToggleDict);
					System.Windows.Application.Current.Resources.MergedDictionaries.Add(Expression);
					System.Windows.Application.Current.Resources.MergedDictionaries.Add(ExtraDict);
				}
				else
				{
					for (int i = 0; i < System.Windows.Application.Current.Resources.MergedDictionaries.Count; i++)
					{
						var dictionary = System.Windows.Application.Current.Resources.MergedDictionaries[i];
						if (dictionary.Source.ToString().Contains("ThemeBlue.xaml"))
						{
							System.Windows.Application.Current.Resources.MergedDictionaries.RemoveAt(i);
							break;
						}
					}

					// On a skin change the new theme is appended last, so its keys take precedence
					// over every dictionary that is already merged.
					System.Windows.Application.Current.Resources.MergedDictionaries.Add(themeDict);
				}

				// TryFindResource returns null for a missing key, which leaves that brush null. A
				// resource of another type makes the cast throw, and the outer catch then logs the
				// error.
				AccentBrush = ((System.Windows.Media.SolidColorBrush)(System.Windows.Application.Current.TryFindResource("sharpBrush")));

				PrimaryBrush = ((System.Windows.Media.SolidColorBrush)(System.Windows.Application.Current.TryFindResource("sharpBrushDataGridText")));
				SecondaryBrush = ((System.Windows.Media.SolidColorBrush)(System.Windows.Application.Current.TryFindResource("sharpBrushForeground")));
				HighlightBrush = ((System.Windows.Media.SolidColorBrush)(System.Windows.Application.Current.TryFindResource("sharpBrushBackgroundColor")));
				BorderBrush = ((System.Windows.Media.SolidColorBrush)(System.Windows.Application.Current.TryFindResource("sharpBrushBorder")));

				TextBrush = ((System.Windows.Media.SolidColorBrush)(System.Windows.Application.Current.TryFindResource("sharpBrushDataGridBackgroundColor")));
				BackgroundBrush = ((System.Windows.Media.SolidColorBrush)(System.Windows.Application.Current.TryFindResource("sharpBrushDataGridText")));
				HoverBrush = ((System.Windows.Media.SolidColorBrush)(System.Windows.Application.Current.TryFindResource("sharpBrushDataGridBorder")));

				SelectedBrush = ((System.Windows.Media.SolidColorBrush)(System.Windows.Application.Current.TryFindResource("sharpBrushHighlight")));
				WarningBrush = ((System.Windows.Media.SolidColorBrush)(System.Windows.Application.Current.TryFindResource("sharpBrushHighlightBorder")));
				ErrorBrush = ((System.Windows.Media.SolidColorBrush)(System.Windows.Application.Current.TryFindResource("sharpBrushSlimScrollViewBG")));
				AccentBrush2 = ((System.Windows.Media.SolidColorBrush)(System.Windows.Application.Current.TryFindResource("sharpBrushSlimScrollBarBG")));

			}
			catch (Exception fe)
			{
				createErrorLog(fe, "hbb");
			}
		}

		private void FixFontFamilies(ResourceDictionary themeDictPassed)
		{


			try
			{
				// Walks each entry of the skin dictionary and replaces any FontFamily whose family
				// names do not contain its own Source string. The replacement is a bundled font
				// whose Source contains that string.
				IEnumerator keys = new ArrayList(themeDictPassed.Keys).GetEnumerator();

				while (keys.MoveNext())
				{
					object key = keys.Current;
					object resource = themeDictPassed[key];
					if (resource.GetType() == this.FontFamily.GetType())
					{
						FontFamily font = (FontFamily)resource;
						string fontSource = font.Source;
						var names = font.FamilyNames.GetEnumerator();

						bool found = false;
						// Scans every family name, so a match in any language counts and the
						// bundled fonts are not searched.
						while (names.MoveNext())
						{
							if (names.Current.Value.Contains(fontSource))
							{
								found = true;
							}
						}

						if (!found)
						{
							FontFamily match = null;

							// Find font that matches resource url
							var families = Fonts.GetFontFamilies(new Uri("pack://application:,,,/FMRTE-GUI;component/Resources/Fonts/#"), ".\\Resources\\Fonts\\").GetEnumerator();
							while (families.MoveNext())
							{
								var family = families.Current;

								if (family.Source.Contains(fontSource))
								{
									match = family;
									break;
								}
							}

							// Replace resource in dictionary
							if (match != null)
								themeDictPassed[key] = match;
						}
					}
				}
			}
			catch (Exception fe)
			{
				// Any exception stops the scan and is logged. Entries replaced before the failure
				// keep their new font.
				LogError(fe);
			}
		}

		public void UpdateZoomLabel(int zoom)
		{
			// A negative zoom only rewrites the label when its current text parses as an integer,
			// so non-numeric text stays untouched. Zero clears the label, and any positive value
			// is shown as is, for example 150 becomes "150".
			if (zoom < 0)
			{
				int current = 0;
				if (int.TryParse((string)ZoomLabelButton.Content, out current))
					ZoomLabelButton.Content = current.ToString();
			}
			else if (zoom < 1)
			{
				ZoomLabelButton.Content = string.Empty;
			}
			else
			{
				ZoomLabelButton.Content = zoom.ToString();
			}
		}

		private void resetUI()
		{
			try
			{
				// The notifications tab reference is dropped together with the tabs, so a later
				// open creates it again instead of pointing at a removed tab.
				notificationsTab = null;
				if (OpenPages == null)
				{
					OpenPages = new List<basePage>();
				}
				else
				{
					OpenPages.Clear();
				}

				StatusLabel.Content = "Create New Save...";
				MainTabs.Items.Clear();

				ShowEmptyState();
				// ResultsPage is cleared only after the tabs are removed, because its search page
				// no longer sits in the strip.
				ResultsPage = null;

				// After a reset one editor tab is added, with a null argument, so the strip is
				// never left empty.
				AddEditorTab(null);
			}
			catch (Exception fe)
			{
				MessageBox.Show(fe.Message);
			}
		}

		private void OnTabItemClosed(object sender, RoutedEventArgs e)
		{
			// The routed event's source is the ClosableTabItem that asked to close. Removing it
			// from its parent TabControl takes it off the strip.
			TabItem tabItem = e.Source as TabItem;
				if (tabItem != null)
				{
					TabControl tabControl = tabItem.Parent as TabControl;

					if (tabControl != null)
						tabControl.Items.Remove(tabItem);

					// Clearing Content detaches the hosted page from the removed tab.
					tabItem.Content = null;
					tabItem = null;
				}

			// Runs even when the source is not a TabItem, so ResultsPage is recomputed after every
			// close event.
			FindSearchPage();
		}
		private void FindSearchPage()
		{
			TabItem tab;
			ResultsPage = null;

			// Every item in MainTabs is cast to TabItem, so the strip must hold only TabItem
			// objects. The first searchPage found wins, and ResultsPage stays null when none is
			// open.
			foreach (TabItem item in MainTabs.Items)
			{
				tab = item;
				if (tab.Content is searchPage)
				{
					ResultsPage = tab.Content as searchPage;
					break;
				}
			}
		}

		private void OnTabSelectionChanged(object sender, RoutedEventArgs e)
		{
			try
			{
				TabControl tabControl = e.Source as TabControl;
				if (tabControl != null)
				{
					// LoadTabContent is called only for selection changes raised by a TabControl.
					// The catch rethrows, so any failure still reaches the dispatcher handler
					// attached in the constructor.
					LoadTabContent(tabControl);
				}

			}
			catch (Exception)
			{
				throw;
			}
		}
	}
}
