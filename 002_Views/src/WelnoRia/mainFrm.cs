/*
 * Part of the main window class that builds the nested settings tab, handles several menu clicks,
 * turns keyboard state into shortcuts, and fills the shortlists menu. Shortlist file paths kept in
 * NORVATECSettings.Config.Shortlists are the shared state. createShortlistsMenu reads them into
 * menu items whose Tag holds the path. The load-from-file handler adds to them and saves the
 * config. Both that handler and the menu items end in addShortlistTab with a path. The settings
 * and key handlers all act on mainTabControl, appending, removing or clearing its tabs.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using WelnoRia.Pages;
using NORVATEC_Framework.Settings;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Diagnostics;
using System.Windows.Markup;
namespace WelnoRia
{
	public partial class mainFrm : Window, IComponentConnector
	{
		/// <summary>
		/// Builds a three-level tab tree and appends it as one closeable tab to mainTabControl. The
		/// outer top-strip control holds the general, club and filter pages. Next come a left-strip
		/// control of per-position rating pages and a left-strip control of wonder kid pages. Every
		/// call creates new page instances, so each click adds another independent settings tab
		/// rather than reusing an open one. The new tab is not selected here; the caller does that.
		/// </summary>
		private void addNORVATECSettingsTab()
		{
			TabControl tabControl = new TabControl();
			// The alpha argument is 0, so the brush is fully transparent whatever the colour
			// channels hold; the same brush setup repeats for the two nested controls.
			tabControl.Background = new SolidColorBrush(System.Windows.Media.Color.FromScRgb(0f, 255f, 255f, 255f));
			tabControl.Padding = new Thickness(3.0);
			tabControl.TabStripPlacement = Dock.Top;
			// Each page is a fresh UserControl wrapped in its own TabItem; the order of the Add
			// calls is the order the tabs appear in.
			System.Windows.Controls.UserControl content = new wndSettings();
			tabControl.Items.Add(new TabItem
			{
				Header = getString("/MainWindow/TreeView/Settings/General/@Name"),
				Content = content,
				Tag = 0
			});
			System.Windows.Controls.UserControl content2 = new wndClubSettings();
			tabControl.Items.Add(new TabItem
			{
				Header = getString("/MainWindow/TreeView/Settings/ClubSettings/@Name"),
				Content = content2,
				Tag = 0
			});
			System.Windows.Controls.UserControl content3 = new wndFilterOptions();
			tabControl.Items.Add(new TabItem
			{
				Header = getString("/MainWindow/Filter/Settings/@Name"),
				Content = content3,
				Tag = 0
			});
			// The rating pages sit in a separate control with the strip on the left, giving a
			// second row of tabs inside the outer one.
			TabControl tabControl2 = new TabControl();
			tabControl2.Background = new SolidColorBrush(System.Windows.Media.Color.FromScRgb(0f, 255f, 255f, 255f));
			tabControl2.Padding = new Thickness(3.0);
			tabControl2.TabStripPlacement = Dock.Left;
			// One local variable is reused for every position, but a new rating_settings instance
			// is created before each Add. Each TabItem therefore keeps its own page, and position
			// is set on it before it is added.
			rating_settings rating_settings = new rating_settings();
			rating_settings.position = NORVATEC_Framework.GameObjects.EnumPlayerGeneralPositions.GK;
			tabControl2.Items.Add(new TabItem
			{
				Header = getString("/MainWindow/Scout/GeneralPositions/Overview/GoalKeeper/@Name"),
				Content = rating_settings,
				Tag = 0
			});
			rating_settings = new rating_settings();
			rating_settings.position = NORVATEC_Framework.GameObjects.EnumPlayerGeneralPositions.SW;
			tabControl2.Items.Add(new TabItem
			{
				Header = getString("/MainWindow/Scout/GeneralPositions/Overview/Sweeper/@Name"),
				Content = rating_settings,
				Tag = 0
			});
			rating_settings = new rating_settings();
			rating_settings.position = NORVATEC_Framework.GameObjects.EnumPlayerGeneralPositions.CB;
			tabControl2.Items.Add(new TabItem
			{
				Header = getString("/MainWindow/Scout/GeneralPositions/Overview/CenterBack/@Name"),
				Content = rating_settings,
				Tag = 0
			});
			rating_settings = new rating_settings();
			rating_settings.position = NORVATEC_Framework.GameObjects.EnumPlayerGeneralPositions.FB;
			tabControl2.Items.Add(new TabItem
			{
				Header = getString("/MainWindow/Scout/GeneralPositions/Overview/FullBack/@Name"),
				Content = rating_settings,
				Tag = 0
			});
			rating_settings = new rating_settings();
			rating_settings.position = NORVATEC_Framework.GameObjects.EnumPlayerGeneralPositions.WB;
			tabControl2.Items.Add(new TabItem
			{
				Header = getString("/MainWindow/Scout/GeneralPositions/Overview/WingBack/@Name"),
				Content = rating_settings,
				Tag = 0
			});
			rating_settings = new rating_settings();
			rating_settings.position = NORVATEC_Framework.GameObjects.EnumPlayerGeneralPositions.DM;
			tabControl2.Items.Add(new TabItem
			{
				Header = getString("/MainWindow/Scout/GeneralPositions/Overview/DefensiveMidfielder/@Name"),
				Content = rating_settings,
				Tag = 0
			});
			rating_settings = new rating_settings();
			rating_settings.position = NORVATEC_Framework.GameObjects.EnumPlayerGeneralPositions.M;
			tabControl2.Items.Add(new TabItem
			{
				Header = getString("/MainWindow/Scout/GeneralPositions/Overview/Midfielder/@Name"),
				Content = rating_settings,
				Tag = 0
			});
			rating_settings = new rating_settings();
			rating_settings.position = NORVATEC_Framework.GameObjects.EnumPlayerGeneralPositions.AM;
			tabControl2.Items.Add(new TabItem
			{
				Header = getString("/MainWindow/Scout/GeneralPositions/Overview/AtackingMidfielder/@Name"),
				Content = rating_settings,
				Tag = 0
			});
			rating_settings = new rating_settings();
			rating_settings.position = NORVATEC_Framework.GameObjects.EnumPlayerGeneralPositions.WG;
			tabControl2.Items.Add(new TabItem
			{
				Header = getString("/MainWindow/Scout/GeneralPositions/Overview/Winger/@Name"),
				Content = rating_settings,
				Tag = 0
			});
			rating_settings = new rating_settings();
			rating_settings.position = NORVATEC_Framework.GameObjects.EnumPlayerGeneralPositions.FS;
			tabControl2.Items.Add(new TabItem
			{
				Header = getString("/MainWindow/Scout/GeneralPositions/Overview/FastStriker/@Name"),
				Content = rating_settings,
				Tag = 0
			});
			rating_settings = new rating_settings();
			rating_settings.position = NORVATEC_Framework.GameObjects.EnumPlayerGeneralPositions.TS;
			rating_settings.load(1);
			tabControl2.Items.Add(new TabItem
			{
				Header = getString("/MainWindow/Scout/GeneralPositions/Overview/TargetStriker/@Name"),
				Content = rating_settings,
				Tag = 0
			});
			// The whole rating control becomes one tab of the outer control, placed fourth, after
			// general, club and filter settings.
			tabControl.Items.Add(new TabItem
			{
				Header = getString("/MainWindow/Attributes/PlayerRating/Settings/@Name"),
				Content = tabControl2,
				Tag = 0
			});
			// The wonder kid pages get a third control, built the same way as the rating one and
			// added as the last outer tab.
			TabControl tabControl3 = new TabControl();
			tabControl3.Background = new SolidColorBrush(System.Windows.Media.Color.FromScRgb(0f, 255f, 255f, 255f));
			tabControl3.Padding = new Thickness(3.0);
			tabControl3.TabStripPlacement = Dock.Left;
			System.Windows.Controls.UserControl content4 = new wonderKidProbabilitiesSettings();
			tabControl3.Items.Add(new TabItem
			{
				Header = getString("/MainWindow/WonderKidGenerator/Probabilities/@Name", "Probabilities"),
				Content = content4,
				Tag = 0
			});
			System.Windows.Controls.UserControl content5 = new wonderKidAttributesSettings();
			tabControl3.Items.Add(new TabItem
			{
				Header = getString("/MainWindow/WonderKidGenerator/Attributes/@Name", "Attributes"),
				Content = content5,
				Tag = 0
			});
			tabControl.Items.Add(new TabItem
			{
				Header = getString("/MainWindow/WonderKidGenerator/@Name", "Wonder Kid Generator"),
				Content = tabControl3,
				Tag = 0
			});
			// The outer control is wrapped in a CloseableTabItem with the settings icon, so the
			// user can close the whole settings view as a single tab.
			WelnoRia.CustomControls.CloseableTabItem.CloseableTabItem tabItem = new WelnoRia.CustomControls.CloseableTabItem.CloseableTabItem
			{
				Header = getString("/MainWindow/TreeView/Settings/@Name"),
				Content = tabControl,
				TabImage = WelnoRia.CustomControls.CloseableTabItem.CloseableTabItem.TabIcon.Settings
			};
			mainTabControl.Items.Add(tabItem);
		}
		private void NORVATEC_Settings_Click(object sender, RoutedEventArgs e)
		{
			addNORVATECSettingsTab();
			// Selecting Count - 1 works because addNORVATECSettingsTab appends with Items.Add. For
			// example, with three tabs open the new one lands at index 3, which is 4 - 1.
			mainTabControl.SelectedIndex = mainTabControl.Items.Count - 1;
		}
		private void NORVATEC_HomePage_Click(object sender, RoutedEventArgs e)
		{
			// Any exception from launching the homepage URL is swallowed, so a failed launch shows
			// nothing to the user.
			try
			{
				Process.Start("http://www.editor-homepage.example/");
			}
			catch (Exception)
			{
			}
		}
		private void NORVATEC_About_Click(object sender, RoutedEventArgs e)
		{
			// Exceptions from addAboutTab are discarded here, leaving the tab set unchanged as far
			// as this handler is concerned.
			try
			{
				addAboutTab(null);
			}
			catch (Exception)
			{
			}
		}
		private void btnCalendar_Click(object sender, RoutedEventArgs e)
		{
			updateTopDate();
		}
		/// <summary>
		/// Reads live keyboard state through Keyboard.IsKeyDown instead of e.Key, and every
		/// matching branch returns, so the first check that matches wins and order decides
		/// priority. e.Handled is never set, so the key still goes on to normal WPF handling after
		/// any action here. Shift is not excluded from the earlier Ctrl checks, so Ctrl+Shift+S
		/// still saves and Ctrl+Shift+F still filters.
		/// </summary>
		private void Window_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
			// Ctrl+Tab leaves before any shortcut runs, even if another shortcut key is held at
			// the same time.
			if ((System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl)) && System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.Tab))
			{
				return;
			}
			// Plain F4 loads a game. Excluding Ctrl here is what lets Ctrl+F4 fall through to the
			// close-tab branch further down.
			if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.F4) && !System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) && !System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl))
			{
				btnLoadGame_Click(this, null);
				return;
			}
			if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.F3))
			{
				txtSearch.Focus();
				return;
			}
			// F2 clears every tab and drops searchLoader before adding the about tab, so the about
			// tab ends up as the only one.
			if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.F2))
			{
				mainTabControl.Items.Clear();
				searchLoader = null;
				addAboutTab(null);
				return;
			}
			// F5 and Ctrl+R share the refresh action; the handler is called with null sender and
			// args.
			if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.F5) || ((System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl)) && System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.R)))
			{
				btnRefresh_Click(null, null);
				return;
			}
			// Ctrl+F4 closes the selected tab, if any. detectCurrentSearchTab runs after the
			// removal so it works from the tabs that remain.
			if ((System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl)) && System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.F4))
			{
				if (mainTabControl.SelectedItem != null)
				{
					mainTabControl.Items.Remove(mainTabControl.SelectedItem);
					detectCurrentSearchTab();
				}
				return;
			}
			else if ((System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl)) && System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.S))
			{
				btnSave_Click(this, null);
				return;
			}
			if ((System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl)) && System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.F))
			{
				btnFilter_Click(this, null);
				return;
			}
			if ((System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl)) && System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.M))
			{
				btnMassEdit_Click(this, null);
				return;
			}
			// Ctrl+Shift+W resets the UI. It is checked only after the plain Ctrl shortcuts, none
			// of which use W.
			if ((System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl)) && (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightShift)) && System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.W))
			{
				resetUI();
				return;
			}
			// Ctrl+1 to Ctrl+5 open the club of gamer n at index n - 1, and the Count >= n test
			// keeps the index in range. For example, Ctrl+3 with two gamers fails its own test,
			// and the later branches test other digits, so nothing happens. A gamer that is not a
			// Gamer or has no contract also leads to no action.
			if ((System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl)) && System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.D1) && NORVATEC_Framework.DataManagment.ObjectManager.Gamers.Count >= 1)
			{
				if (NORVATEC_Framework.DataManagment.ObjectManager.Gamers != null)
				{
					NORVATEC_Framework.GameObjects.Gamer gamer = NORVATEC_Framework.DataManagment.ObjectManager.Gamers[0] as NORVATEC_Framework.GameObjects.Gamer;
					if (gamer != null && gamer.HasContract)
					{
						genericAddTabItem(gamer.Contract.Club, true);
						return;
					}
				}
			}
			else if ((System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl)) && System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.D2) && NORVATEC_Framework.DataManagment.ObjectManager.Gamers.Count >= 2)
			{
				if (NORVATEC_Framework.DataManagment.ObjectManager.Gamers != null)
				{
					NORVATEC_Framework.GameObjects.Gamer gamer = NORVATEC_Framework.DataManagment.ObjectManager.Gamers[1] as NORVATEC_Framework.GameObjects.Gamer;
					if (gamer != null && gamer.HasContract)
					{
						genericAddTabItem(gamer.Contract.Club, true);
						return;
					}
				}
			}
			else if ((System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl)) && System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.D3) && NORVATEC_Framework.DataManagment.ObjectManager.Gamers.Count >= 3)
			{
				if (NORVATEC_Framework.DataManagment.ObjectManager.Gamers != null)
				{
					NORVATEC_Framework.GameObjects.Gamer gamer = NORVATEC_Framework.DataManagment.ObjectManager.Gamers[2] as NORVATEC_Framework.GameObjects.Gamer;
					if (gamer != null && gamer.HasContract)
					{
						genericAddTabItem(gamer.Contract.Club, true);
						return;
					}
				}
			}
			else if ((System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl)) && System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.D4) && NORVATEC_Framework.DataManagment.ObjectManager.Gamers.Count >= 4)
			{
				if (NORVATEC_Framework.DataManagment.ObjectManager.Gamers != null)
				{
					NORVATEC_Framework.GameObjects.Gamer gamer = NORVATEC_Framework.DataManagment.ObjectManager.Gamers[3] as NORVATEC_Framework.GameObjects.Gamer;
					if (gamer != null && gamer.HasContract)
					{
						genericAddTabItem(gamer.Contract.Club, true);
						return;
					}
				}
			}
			else if ((System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl)) && System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.D5) && NORVATEC_Framework.DataManagment.ObjectManager.Gamers.Count >= 5 && NORVATEC_Framework.DataManagment.ObjectManager.Gamers != null)
			{
				NORVATEC_Framework.GameObjects.Gamer gamer = NORVATEC_Framework.DataManagment.ObjectManager.Gamers[4] as NORVATEC_Framework.GameObjects.Gamer;
				if (gamer != null && gamer.HasContract)
				{
					genericAddTabItem(gamer.Contract.Club, true);
				}
			}
		}
		/// <summary>
		/// Rebuilds the shortlists menu from scratch; clearing first keeps repeated calls from
		/// stacking duplicate items. The two fixed entries, new and load from file, always come
		/// first. A separator follows when at least one path is configured, then one item per
		/// configured path.
		/// </summary>
		public void createShortlistsMenu()
		{
			menuShortlists.Items.Clear();
			MenuItem menuItem = new MenuItem();
			menuItem.AddHandler(MenuItem.ClickEvent, new System.Windows.RoutedEventHandler(MenuShortlists_NewShortlist_Click));
			menuItem.Header = getString("/MainWindow/Shortlists/NewShortlist/@Name");
			menuShortlists.Items.Add(menuItem);
			menuItem = new MenuItem();
			menuItem.AddHandler(MenuItem.ClickEvent, new System.Windows.RoutedEventHandler(MenuShortlists_LoadFromFileShortlist_Click));
			menuItem.Header = getString("/MainWindow/Shortlists/LoadShortlist/@Name");
			menuShortlists.Items.Add(menuItem);
			if (NORVATEC_Framework.Settings.NORVATECSettings.Config.Shortlists != null)
			{
				if (NORVATEC_Framework.Settings.NORVATECSettings.Config.Shortlists.Count > 0)
				{
					menuShortlists.Items.Add(new Separator());
				}
				foreach (string text in NORVATEC_Framework.Settings.NORVATECSettings.Config.Shortlists)
				{
					// A path whose name reads back as an empty string gets no menu item, but it
					// stays in Config.Shortlists.
					string text2 = shortlists.readShortlistName(text);
					if (text2 != "")
					{
						menuItem = new MenuItem();
						menuItem.AddHandler(MenuItem.ClickEvent, new System.Windows.RoutedEventHandler(MenuShortlists_LoadShortlist_Click));
						menuItem.Header = text2;
						// The full path goes into Tag so MenuShortlists_LoadShortlist_Click can
						// recover which file to open.
						menuItem.Tag = text;
						menuShortlists.Items.Add(menuItem);
					}
				}
			}
		}
		/// <summary>
		/// Lets the user pick an existing .slf file, records it in the config and opens it as a
		/// tab.
		/// </summary>
		private void MenuShortlists_LoadFromFileShortlist_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			string text = "";
			Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
			openFileDialog.FileName = "";
			openFileDialog.DefaultExt = ".slf";
			openFileDialog.Filter = getString("/MainWindow/Shortlists/FilesDialogFileType/@Name") + " (.slf)|*.slf";
			bool? flag = openFileDialog.ShowDialog();
			// GetValueOrDefault is true only for a non-null true, so this passes only when the
			// user confirms; cancelling or closing the dialog yields false.
			if (flag.GetValueOrDefault() && flag != null)
			{
				text = openFileDialog.FileName;
				// The list is created on first use, because the config may hold no list yet.
				if (NORVATEC_Framework.Settings.NORVATECSettings.Config.Shortlists == null)
				{
					NORVATEC_Framework.Settings.NORVATECSettings.Config.Shortlists = new System.Collections.Generic.List<string>();
				}
				// List.Contains compares the exact path string, so the same file is listed only
				// once, and picking it again just updates LastShortlist.
				if (!NORVATEC_Framework.Settings.NORVATECSettings.Config.Shortlists.Contains(text))
				{
					NORVATEC_Framework.Settings.NORVATECSettings.Config.Shortlists.Add(text);
				}
				NORVATEC_Framework.Settings.NORVATECSettings.Config.LastShortlist = text;
				// The config is saved before the tab opens, so the list and the last shortlist
				// persist even if opening the tab fails.
				NORVATEC_Framework.Settings.NORVATECSettings.Config.Save();
				addShortlistTab(text);
			}
		}
		/// <summary>
		/// Lets the user choose a save path, creates a new shortlist file there, then opens it as a
		/// tab.
		/// </summary>
		private void MenuShortlists_NewShortlist_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
			saveFileDialog.FileName = "";
			saveFileDialog.DefaultExt = ".slf";
			saveFileDialog.Filter = getString("/MainWindow/Shortlists/FilesDialogFileType/@Name") + " (.slf)|*.slf";
			bool? flag = saveFileDialog.ShowDialog();
			if (flag.GetValueOrDefault() && flag != null)
			{
				// The shortlist name is the file name with ".slf" removed. For example,
				// "Strikers.slf" gives "Strikers"; Replace removes every occurrence, so
				// "a.slf.slf" gives "a".
				shortlists.createShortlist(saveFileDialog.FileName, saveFileDialog.SafeFileName.Replace(".slf", ""));
				string text = saveFileDialog.FileName;
				addShortlistTab(text);
			}
		}
		private void MenuShortlists_LoadShortlist_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			try
			{
				// Recovers the path stored in Tag by createShortlistsMenu. A failed cast or a
				// failure inside addShortlistTab is logged with this method's name rather than
				// thrown.
				string text = (string)((MenuItem)e.Source).Tag;
				addShortlistTab(text);
			}
			catch (Exception ex)
			{
				createErrorLog(ex, "MenuShortlists_LoadShortlist_Click()");
			}
		}
	}
}
