/*
 * Implements the search side of the main window, which looks up game objects in the background and
 * shows a selected person's details. ToggleSearch starts every background worker with the search
 * box text when all of them are idle, and cancels all of them otherwise. Each Do…Search handler
 * reads its SearchFor setting and filters one Database list, either by exact ID or by a
 * case-insensitive regex on the name. It then marshals the list to PublishResults on the results
 * frame's UI thread. The SearchFor settings are shared with the filter checkboxes through
 * SaveSearchSettings, LoadSearchSettings and OnApplyFiltersClicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.Pages;

namespace Dialogs
{
	internal sealed partial class MainWindow3 : Window, IDialogHost, IAppWindow
	{
		private void ToggleSearch()
		{
			// Any exception from starting or cancelling a worker ends up in a message box instead
			// of escaping to the caller.
			try
			{
				this.StartSearchWorkers();
				// Starting happens only when no worker is busy, because RunWorkerAsync throws if
				// its worker is already running. A second press while any worker is still running
				// therefore acts as a cancel for the whole group.
				bool flag = this.PlayerSearchWorker.IsBusy || this.NationSearchWorker.IsBusy || this.OfficialSearchWorker.IsBusy || this.ImageLoadWorker.IsBusy || this.CompetitionSearchWorker.IsBusy || this.BadgeWorker.IsBusy || this.ExportWorker.IsBusy || this.AgentSearchWorker.IsBusy || this.CitySearchWorker.IsBusy || this.StaffSearchWorker.IsBusy || this.CacheWorker.IsBusy || this.IndexWorker.IsBusy || this.CleanupWorker.IsBusy;
				bool flag2 = !flag;
				if (flag2)
				{
					this.NationSearchWorker.RunWorkerAsync(SearchText.dke(this.SearchTextBox.Text));
					this.PlayerSearchWorker.RunWorkerAsync(SearchText.dke(this.SearchTextBox.Text));
					this.OfficialSearchWorker.RunWorkerAsync(SearchText.dke(this.SearchTextBox.Text));
					this.ImageLoadWorker.RunWorkerAsync(SearchText.dke(this.SearchTextBox.Text));
					this.CompetitionSearchWorker.RunWorkerAsync(SearchText.dke(this.SearchTextBox.Text));
					this.BadgeWorker.RunWorkerAsync(SearchText.dke(this.SearchTextBox.Text));
					this.ExportWorker.RunWorkerAsync(SearchText.dke(this.SearchTextBox.Text));
					this.AgentSearchWorker.RunWorkerAsync(SearchText.dke(this.SearchTextBox.Text));
					this.CitySearchWorker.RunWorkerAsync(SearchText.dke(this.SearchTextBox.Text));
					this.StaffSearchWorker.RunWorkerAsync(SearchText.dke(this.SearchTextBox.Text));
					this.CacheWorker.RunWorkerAsync(SearchText.dke(this.SearchTextBox.Text));
					// These two workers get the raw search box text, while all the others get it
					// passed through SearchText.dke.
					this.IndexWorker.RunWorkerAsync(this.SearchTextBox.Text);
					this.CleanupWorker.RunWorkerAsync(this.SearchTextBox.Text);
				}
				else
				{
					// CancelAsync only sets CancellationPending, so each worker's DoWork must
					// check that flag for this to stop it early.
					this.PlayerSearchWorker.CancelAsync();
					this.NationSearchWorker.CancelAsync();
					this.OfficialSearchWorker.CancelAsync();
					this.ImageLoadWorker.CancelAsync();
					this.CompetitionSearchWorker.CancelAsync();
					this.BadgeWorker.CancelAsync();
					this.AgentSearchWorker.CancelAsync();
					this.ExportWorker.CancelAsync();
					this.CitySearchWorker.CancelAsync();
					this.StaffSearchWorker.CancelAsync();
					this.CacheWorker.CancelAsync();
					this.IndexWorker.CancelAsync();
					this.CleanupWorker.CancelAsync();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error in search: " + ex.Message);
			}
		}

		private static void OnCompetitionSearchCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
		}

		private static void OnInjurySearchCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
		}

		private static void OnOfficialSearchCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
		}

		private void DoStadiumSearch(object sender, DoWorkEventArgs e)
		{
			// When the setting is off, nothing is published, so earlier results on the page are
			// left as they were.
			bool searchForStadiums = AppContext2.UserSettings.SearchForStadiums;
			if (searchForStadiums)
			{
				// An int argument means an exact ID lookup. For example, 42 yields every stadium
				// whose ID equals 42, which is normally zero or one item.
				bool flag = e.Argument is int;
				if (flag)
				{
					int num = (int)e.Argument;
					List<Stadium> items = Database.aps.FindAll(delegate(Stadium r)
					{
						long id = r.ID;
						return id == (long)num;
					});
					if (((BackgroundWorker)sender).CancellationPending)
					{
						e.Cancel = true;
						return;
					}
					// DoWork runs on a pool thread, so the list is handed to the frame's
					// Dispatcher. Invoke blocks this worker until PublishResults has finished on
					// the UI thread.
					this.ResultsPage.Dispatcher.Invoke(new MainWindow3.ListCallback<Stadium>(this.PublishResults<Stadium>), new object[]
					{
						items
					});
				}
				else
				{
					// An argument that is neither int nor string publishes nothing.
					bool flag2 = e.Argument is string;
					if (flag2)
					{
						string stringToSearch = (string)e.Argument;
						// The search text is a regex pattern, not a literal. An invalid pattern
						// makes Regex throw inside DoWork, and BackgroundWorker reports that
						// through the completion event's Error.
						List<Stadium> items2 = Database.aps.FindAll((Stadium r) => MainWindow3.MatchesPattern(r.Name, stringToSearch));
						if (((BackgroundWorker)sender).CancellationPending)
						{
							e.Cancel = true;
							return;
						}
						this.ResultsPage.Dispatcher.Invoke(new MainWindow3.ListCallback<Stadium>(this.PublishResults<Stadium>), new object[]
						{
							items2
						});
					}
				}
			}
		}

		private void DoAgentSearch(object sender, DoWorkEventArgs e)
		{
			// Works like DoStadiumSearch, but over Database.aqb, and it matches on FullName
			// instead of Name.
			bool searchForAgents = AppContext2.UserSettings.SearchForAgents;
			if (searchForAgents)
			{
				bool flag = e.Argument is int;
				if (flag)
				{
					int num = (int)e.Argument;
					List<Agent> items = Database.aqb.FindAll(delegate(Agent r)
					{
						long id = r.ID;
						return id == (long)num;
					});
					this.ResultsPage.Dispatcher.Invoke(new MainWindow3.ListCallback<Agent>(this.PublishResults<Agent>), new object[]
					{
						items
					});
				}
				else
				{
					bool flag2 = e.Argument is string;
					if (flag2)
					{
						string stringToSearch = (string)e.Argument;
						List<Agent> items2 = Database.aqb.FindAll((Agent r) => MainWindow3.MatchesPattern(r.FullName, stringToSearch));
						this.ResultsPage.Dispatcher.Invoke(new MainWindow3.ListCallback<Agent>(this.PublishResults<Agent>), new object[]
						{
							items2
						});
					}
				}
			}
		}

		private void DoCitySearch(object sender, DoWorkEventArgs e)
		{
			// Works like DoStadiumSearch, over Database.aqg, matching on Name.
			bool searchForCities = AppContext2.UserSettings.SearchForCities;
			if (searchForCities)
			{
				bool flag = e.Argument is int;
				if (flag)
				{
					int num = (int)e.Argument;
					List<City> items = Database.aqg.FindAll(delegate(City r)
					{
						long id = r.ID;
						return id == (long)num;
					});
					this.ResultsPage.Dispatcher.Invoke(new MainWindow3.ListCallback<City>(this.PublishResults<City>), new object[]
					{
						items
					});
				}
				else
				{
					bool flag2 = e.Argument is string;
					if (flag2)
					{
						string stringToSearch = (string)e.Argument;
						List<City> items2 = Database.aqg.FindAll((City r) => MainWindow3.MatchesPattern(r.Name, stringToSearch));
						this.ResultsPage.Dispatcher.Invoke(new MainWindow3.ListCallback<City>(this.PublishResults<City>), new object[]
						{
							items2
						});
					}
				}
			}
		}

		private void DoStaffSearch(object sender, DoWorkEventArgs e)
		{
			// Works like DoStadiumSearch, over Database.apt, matching on FullName.
			bool searchForStaff = AppContext2.UserSettings.SearchForStaff;
			if (searchForStaff)
			{
				bool flag = e.Argument is int;
				if (flag)
				{
					int num = (int)e.Argument;
					List<Staff> items = Database.apt.FindAll(delegate(Staff r)
					{
						long id = r.ID;
						return id == (long)num;
					});
					this.ResultsPage.Dispatcher.Invoke(new MainWindow3.ListCallback<Staff>(this.PublishResults<Staff>), new object[]
					{
						items
					});
				}
				else
				{
					bool flag2 = e.Argument is string;
					if (flag2)
					{
						string stringToSearch = (string)e.Argument;
						List<Staff> items2 = Database.apt.FindAll((Staff r) => MainWindow3.MatchesPattern(r.FullName, stringToSearch));
						this.ResultsPage.Dispatcher.Invoke(new MainWindow3.ListCallback<Staff>(this.PublishResults<Staff>), new object[]
						{
							items2
						});
					}
				}
			}
		}

		/// <summary>
		/// Returns true when pattern b occurs anywhere in a, ignoring case. For example, "son"
		/// matches "Johnson" and "^jo" matches "John". A null a or b makes Regex.IsMatch throw
		/// ArgumentNullException.
		/// </summary>
		private static bool MatchesPattern(string a, string b)
		{
			bool result;
			bool flag = Regex.IsMatch(a, b, RegexOptions.IgnoreCase);
			bool flag2 = flag;
			if (flag2)
			{
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Called on the UI thread through the Dispatcher by each search worker. Each call passes
		/// one list to the results page's addItem, so every search kind adds its own batch.
		/// </summary>
		public void PublishResults<T>(List<T> list)
		{
			try
			{
				// If no results frame exists, the results are dropped without any message.
				bool flag = this.ResultsPage == null;
				bool flag2 = !flag;
				if (flag2)
				{
					this.ResultsPage.addItem<T>(list);
				}
			}
			catch (Exception ex)
			{
				// Errors are both shown to the user and written to the error log, and the search
				// continues.
				MessageBox.Show("An error occured trying to find the requested item: " + ex.Message);
				ErrorLogger.createErrorLog(ex);
			}
		}

		private void OnSearchTextChanged(object sender, TextChangedEventArgs e)
		{
			// Any non-empty text enables the button, including text that is only whitespace.
			bool flag = this.SearchTextBox.Text != string.Empty;
			if (flag)
			{
				this.SearchButton.IsEnabled = true;
			}
			else
			{
				this.SearchButton.IsEnabled = false;
			}
		}

		private void OnResultsNavigated(object sender, NavigationEventArgs e)
		{
			// Only searchPage content is wired. Any other page the frame navigates to is ignored.
			bool flag = !(this.ResultsPage.Content is searchPage);
			if (!flag)
			{
				((searchPage)this.ResultsPage.Content).clearEvents();
				((searchPage)this.ResultsPage.Content).EventOnItemAdded += new searchPage.NewItemAddedDelegate(this.MarkResultsTabRed);
			}
		}

		private void MarkResultsTabRed()
		{
			// Tab index 1 is taken to be the results tab. While the user is on that tab, the
			// colour is left unchanged.
			bool flag = this.MainTabs.SelectedIndex == 1;
			if (!flag)
			{
				bool flag2 = this.MainTabs.Items[1] is TabItem;
				if (flag2)
				{
					TabItem tabItem = this.MainTabs.Items[1] as TabItem;
					// A frozen brush cannot be changed afterwards and can be used across threads.
					SolidColorBrush brush = new SolidColorBrush(Color.FromRgb(byte.MaxValue, 0, 0));
					brush.Freeze();
					tabItem.Foreground = brush;
				}
			}
		}

		private void OnFilterPanelClicked(object sender, MouseButtonEventArgs e)
		{
		}

		private void WireFilterEvents()
		{
			this.FilterPanel.MouseDown += delegate(object sender, MouseButtonEventArgs e)
			{
				// While the panel holds mouse capture, clicks outside it are routed to the panel
				// with the panel as OriginalSource. A click on a child control does not match, so
				// only clicks on the panel background or outside it close the popup.
				bool flag = Mouse.Captured == this.FilterPanel && e.OriginalSource == this.FilterPanel;
				if (flag)
				{
					this.FilterPopup.IsOpen = false;
				}
			};
			this.FilterPanel.MouseLeave += delegate(object sender, MouseEventArgs e)
			{
				this.FilterPopup.IsOpen = false;
			};
			StackPanel panel = this.FilterPanel;
			// The focus handler is created for this window, so each window handles its own
			// focus changes.
			panel.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(this.HandleFocusChanged);
			// Capture is taken when the popup opens and released when it closes. The MouseDown
			// check above depends on that capture.
			this.FilterPopup.Opened += new EventHandler(this.CaptureMouseForPanel);
			this.FilterPopup.Closed += new EventHandler(this.ReleaseMouseCapture);
		}

		/// <summary>
		/// SaveSearchSettings, LoadSearchSettings and OnApplyFiltersClicked must use the same
		/// checkbox-to-setting pairs, or settings will drift between saves and loads.
		/// IsChecked.Value throws if a checkbox is in the indeterminate (null) state.
		/// </summary>
		private void SaveSearchSettings()
		{
			AppContext2.UserSettings.SearchForCities = this.CitiesCheckBox.IsChecked.Value;
			AppContext2.UserSettings.SearchForCompetitions = this.CompetitionsCheckBox.IsChecked.Value;
			AppContext2.UserSettings.SearchForInjuries = this.InjuriesCheckBox.IsChecked.Value;
			AppContext2.UserSettings.SearchForNations = this.NationsCheckBox.IsChecked.Value;
			AppContext2.UserSettings.SearchForOfficials = this.OfficialsCheckBox.IsChecked.Value;
			AppContext2.UserSettings.SearchForPlayers = this.PlayersCheckBox.IsChecked.Value;
			AppContext2.UserSettings.SearchForStadiums = this.ShowLoanedCheck.IsChecked.Value;
			AppContext2.UserSettings.SearchForStaff = this.ShowPlayersCheck.IsChecked.Value;
			AppContext2.UserSettings.SearchForTeams = this.ShowFreeAgentsCheck.IsChecked.Value;
			AppContext2.UserSettings.SearchForWeather = this.ShowSuspendedCheck.IsChecked.Value;
		}

		private void LoadSearchSettings()
		{
			this.CitiesCheckBox.IsChecked = new bool?(AppContext2.UserSettings.SearchForCities);
			this.CompetitionsCheckBox.IsChecked = new bool?(AppContext2.UserSettings.SearchForCompetitions);
			this.InjuriesCheckBox.IsChecked = new bool?(AppContext2.UserSettings.SearchForInjuries);
			this.NationsCheckBox.IsChecked = new bool?(AppContext2.UserSettings.SearchForNations);
			this.OfficialsCheckBox.IsChecked = new bool?(AppContext2.UserSettings.SearchForOfficials);
			this.PlayersCheckBox.IsChecked = new bool?(AppContext2.UserSettings.SearchForPlayers);
			this.ShowLoanedCheck.IsChecked = new bool?(AppContext2.UserSettings.SearchForStadiums);
			this.ShowPlayersCheck.IsChecked = new bool?(AppContext2.UserSettings.SearchForStaff);
			this.ShowFreeAgentsCheck.IsChecked = new bool?(AppContext2.UserSettings.SearchForTeams);
			this.ShowSuspendedCheck.IsChecked = new bool?(AppContext2.UserSettings.SearchForWeather);
		}

		private void OnApplyFiltersClicked(object sender, RoutedEventArgs e)
		{
			AppContext2.UserSettings.SearchForCities = this.CitiesCheckBox.IsChecked.Value;
			AppContext2.UserSettings.SearchForCompetitions = this.CompetitionsCheckBox.IsChecked.Value;
			AppContext2.UserSettings.SearchForInjuries = this.InjuriesCheckBox.IsChecked.Value;
			AppContext2.UserSettings.SearchForNations = this.NationsCheckBox.IsChecked.Value;
			AppContext2.UserSettings.SearchForOfficials = this.OfficialsCheckBox.IsChecked.Value;
			AppContext2.UserSettings.SearchForPlayers = this.PlayersCheckBox.IsChecked.Value;
			AppContext2.UserSettings.SearchForStadiums = this.ShowLoanedCheck.IsChecked.Value;
			AppContext2.UserSettings.SearchForStaff = this.ShowPlayersCheck.IsChecked.Value;
			AppContext2.UserSettings.SearchForTeams = this.ShowFreeAgentsCheck.IsChecked.Value;
			AppContext2.UserSettings.SearchForWeather = this.ShowSuspendedCheck.IsChecked.Value;
		}

		private void OnNationButtonClicked(object sender, RoutedEventArgs e)
		{
			// The Tag is the Nation stored by ShowPlayerDetails. When no person has been shown
			// yet, the click does nothing.
			bool flag = this.NationButton.Tag != null;
			if (flag)
			{
				this.ShowObjectTab(this.NationButton.Tag, true, string.Empty);
			}
		}

		private void LoadNationFlag(int nationID)
		{
			try
			{
				// IDs of zero or below mean there is no flag, so the image is cleared and
				// collapsed.
				bool flag = nationID <= 0;
				bool flag2 = flag;
				if (flag2)
				{
					this.HomeImage.Source = null;
					this.HomeImage.Visibility = Visibility.Collapsed;
				}
				else
				{
					BitmapImage bitmapImage = new BitmapImage();
					bitmapImage.BeginInit();
					// The path is the StringTable.dod prefix, then the skin folder, then
					// "Logos/Flags/", the ID and ".png". For example, ID 7 ends in
					// "Logos/Flags/7.png".
					bitmapImage.UriSource = new Uri(string.Concat(new object[]
					{
						StringTable.dod(251860469),
						this.GetSkinFolder(),
						"Logos/Flags/",
						nationID,
						".png"
					}), UriKind.Absolute);
					bitmapImage.EndInit();
					this.HomeImage.Source = null;
					this.HomeImage.Source = bitmapImage;
					bitmapImage = null;
					this.HomeImage.Visibility = Visibility.Visible;
				}
			}
			catch (Exception)
			{
			}
		}

		private void ShowPlayerDetails(TabItem tabItemSelected)
		{
			try
			{
				// The tab's Tag must be a PlayerStaff. Any other Tag throws here, the catch
				// swallows it, and nothing is updated. A failure partway through leaves the
				// earlier labels already changed.
				PlayerStaff playerStaff = (PlayerStaff)tabItemSelected.Tag;
				int num = (int)playerStaff.Number;
				// A shirt number of zero or below is left out of the status line. With Number 10
				// the line reads "10 | name | Age: 23 | …", and with 0 it starts at the name.
				bool flag = num <= 0;
				bool flag2 = flag;
				if (flag2)
				{
					this.StatusLabel.Content = string.Concat(new object[]
					{
						playerStaff.DisplayedName,
						" | Age: ",
						playerStaff.Age,
						" | ",
						this.getString("FID_112"),
						" | Off"
					});
				}
				else
				{
					this.StatusLabel.Content = string.Concat(new object[]
					{
						num,
						" | ",
						playerStaff.DisplayedName,
						" | Age: ",
						playerStaff.Age,
						" | ",
						this.getString("FID_112"),
						" | Off"
					});
				}
				// A loan club takes priority over the contract club. With neither, the button
				// shows the FID_57 text, its Tag is set to null, and the nation's kit is used
				// instead.
				bool hasLoanContract = playerStaff.HasLoanContract;
				bool flag3 = hasLoanContract;
				if (flag3)
				{
					this.ClubButton.Content = playerStaff.LoanContract.Club.ShortName;
					this.ClubButton.Tag = playerStaff.LoanContract.Club;
					this.ApplyClubKit(playerStaff.LoanContract.Club);
				}
				else
				{
					bool hasContract = playerStaff.HasContract;
					bool flag4 = hasContract;
					if (flag4)
					{
						this.ClubButton.Content = playerStaff.Contract.Club.ShortName;
						this.ClubButton.Tag = playerStaff.Contract.Club;
						this.ApplyClubKit(playerStaff.Contract.Club);
					}
					else
					{
						this.ClubButton.Content = this.getString("FID_57");
						this.ClubButton.Tag = null;
						this.ApplyNationKit(playerStaff.Nation);
					}
				}
				this.NationButton.Content = playerStaff.Nation.Name;
				this.NationButton.Tag = playerStaff.Nation;
				// The source is cleared before loading, so a failed flag load shows nothing rather
				// than the previous person's flag.
				this.HomeImage.Source = null;
				this.LoadNationFlag(playerStaff.Nation.ID);
				this.HomeImage.Visibility = Visibility.Visible;
				this.DetailGrid.Visibility = Visibility.Visible;
			}
			catch (Exception)
			{
			}
		}
	}
}
