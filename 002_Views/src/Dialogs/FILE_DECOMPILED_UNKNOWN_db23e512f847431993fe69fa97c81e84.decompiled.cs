using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using GarsaNia.Managers;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.UserControls;

namespace Dialogs
{
	internal sealed partial class MainWindow3 : Window, IDialogHost, IAppWindow, IComponentConnector
	{
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				MainInstance = (MainWindow3)target;
				((MainWindow3)target).Loaded += OnLoaded;
				((MainWindow3)target).Unloaded += OnExitClicked;
				((MainWindow3)target).Initialized += OnStartup;
				((MainWindow3)target).Closing += OnClosing;
				((MainWindow3)target).PreviewKeyDown += delegate
				{
					if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.Tab))
					{
					}
					else if (Keyboard.IsKeyDown(Key.F4) && !(Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)))
					{
						OnConnectClick(this, null);
					}
					else if (Keyboard.IsKeyDown(Key.F3))
					{
						SearchTextBox.Focus();
					}
					else if (Keyboard.IsKeyDown(Key.F2))
					{
						MainTabs.Items.Clear();
						ResultsPage = null;
						AddEditorTab(null);
					}
					else if (Keyboard.IsKeyDown(Key.F5) || (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.R))
					{
						OnFixturesButtonClick(null, null);
					}
					else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.F4))
					{
						if (MainTabs.SelectedItem != null)
						{
							MainTabs.Items.Remove(MainTabs.SelectedItem);
							FindSearchPage();
						}
					}
					else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.S))
					{
						OnSecureHandlerClick(this, null);
					}
					else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.F))
					{
						OnLoadGameButtonClick(this, null);
					}
					else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.M))
					{
						OnSaveGameButtonClick(this, null);
					}
					else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift)) && Keyboard.IsKeyDown(Key.W))
					{
						resetUI();
					}
					else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.D1) && Database.Players.Count >= 1)
					{
						if (Database.Players != null)
						{
							Gamer gamer = Database.Players[0] as Gamer;
							if (gamer != null && gamer.HasContract)
							{
								ShowObjectTab(gamer.Contract.Club, true, string.Empty);
							}
						}
					}
					else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.D2) && Database.Players.Count >= 2)
					{
						if (Database.Players != null)
						{
							Gamer gamer2 = Database.Players[1] as Gamer;
							if (gamer2 != null && gamer2.HasContract)
							{
								ShowObjectTab(gamer2.Contract.Club, true, string.Empty);
							}
						}
					}
					else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.D3) && Database.Players.Count >= 3)
					{
						if (Database.Players != null)
						{
							Gamer gamer3 = Database.Players[2] as Gamer;
							if (gamer3 != null && gamer3.HasContract)
							{
								ShowObjectTab(gamer3.Contract.Club, true, string.Empty);
							}
						}
					}
					else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.D4) && Database.Players.Count >= 4)
					{
						if (Database.Players != null)
						{
							Gamer gamer4 = Database.Players[3] as Gamer;
							if (gamer4 != null && gamer4.HasContract)
							{
								ShowObjectTab(gamer4.Contract.Club, true, string.Empty);
							}
						}
					}
					else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.D5) && Database.Players.Count >= 5 && Database.Players != null)
					{
						Gamer gamer5 = Database.Players[4] as Gamer;
						if (gamer5 != null && gamer5.HasContract)
						{
							ShowObjectTab(gamer5.Contract.Club, true, string.Empty);
						}
					}
				};
				return;
			case 2:
				RootDock = (DockPanel)target;
				return;
			case 3:
				LeftPanel = (StackPanel)target;
				return;
			case 4:
				MainGrid = (Grid)target;
				return;
			case 5:
				LogoImage = (Image)target;
				return;
			case 6:
				BannerImage = (Image)target;
				return;
			case 7:
				CrestImage = (Image)target;
				return;
			case 8:
				BackgroundCanvas = (Canvas)target;
				return;
			case 9:
				OverlayCanvas = (Canvas)target;
				return;
			case 10:
				StatusLabel = (Label)target;
				return;
			case 11:
				DetailGrid = (Grid)target;
				return;
			case 12:
				BodyGrid = (Grid)target;
				return;
			case 13:
				NationButton = (Button)target;
				NationButton.Click += OnNationButtonClicked;
				return;
			case 14:
				HomeImage = (Image)target;
				return;
			case 15:
				ClubButton = (Button)target;
				ClubButton.Click += delegate
				{
					if (ClubButton.Tag != null)
					{
						ShowObjectTab(ClubButton.Tag, true, string.Empty);
					}
				};
				return;
			case 16:
				LeagueLabel = (Label)target;
				return;
			case 17:
				ClubBadge = (userControlClubBadge)target;
				return;
			case 18:
				ClubBadgeBackground = (userControlClubBadgeBackground)target;
				return;
			case 19:
				ToolbarPanel = (StackPanel)target;
				return;
			case 20:
				ContentGrid = (Grid)target;
				return;
			case 21:
				SidebarPanel = (StackPanel)target;
				return;
			case 22:
				HomeButton = (Button)target;
				HomeButton.Click += OnHomeButtonClick;
				return;
			case 23:
				SquadButton = (Button)target;
				SquadButton.Click += OnSecureHandlerClick;
				return;
			case 24:
				ActionButton = (Button)target;
				ActionButton.Click += OnActionButtonClick;
				return;
			case 25:
				FixturesButton = (Button)target;
				FixturesButton.Click += OnFixturesButtonClick;
				return;
			case 26:
				TablesButton = (Button)target;
				TablesButton.Click += OnTablesButtonClick;
				return;
			case 27:
				SettingsButton = (Button)target;
				SettingsButton.Click += OnSettingsButtonClick;
				return;
			case 28:
				FooterGrid = (Grid)target;
				return;
			case 29:
				MenuPanel = (StackPanel)target;
				return;
			case 30:
				NewGameButton = (Button)target;
				NewGameButton.Click += OnNewGameButtonClick;
				return;
			case 31:
				LoadGameButton = (Button)target;
				LoadGameButton.Click += OnLoadGameButtonClick;
				return;
			case 32:
				SaveGameButton = (Button)target;
				SaveGameButton.Click += OnSaveGameButtonClick;
				return;
			case 33:
				ExitButton = (Button)target;
				ExitButton.Click += OnExitButtonClick;
				return;
			case 34:
				RefreshButton = (Button)target;
				RefreshButton.Click += delegate
				{
					if (InvokeSecureCall(true, true))
					{
						ShowActionsManager();
					}
				};
				return;
			case 35:
				ZoomInButton = (Button)target;
				ZoomInButton.Click += delegate
				{
					if (InvokeSecureCall(true, true))
					{
						ShowFreezerWindow();
					}
				};
				return;
			case 36:
				ZoomLabelButton = (Button)target;
				ZoomLabelButton.Click += OnZoomLabelButtonClick;
				return;
			case 37:
				FavoritesMenu = (MenuItem)target;
				return;
			case 38:
				ViewMenuItem = (MenuItem)target;
				return;
			case 39:
				ShortlistsMenu = (MenuItem)target;
				return;
			case 40:
				HelpMenuItem = (MenuItem)target;
				return;
			case 41:
				LanguageMenuItem = (MenuItem)target;
				return;
			case 42:
				((MenuItem)target).Click += delegate
				{
					AddSettingsTabs();
					MainTabs.SelectedIndex = MainTabs.Items.Count - 1;
				};
				return;
			case 43:
				((MenuItem)target).Click += delegate
				{
					try
					{
						Process.Start(StringTable.GetString(251917272));
					}
					catch (Exception)
					{
					}
				};
				return;
			case 44:
				((MenuItem)target).Click += delegate
				{
					try
					{
						AddEditorTab(null);
					}
					catch (Exception)
					{
					}
				};
				return;
			case 45:
				FilterGrid = (Grid)target;
				return;
			case 46:
				FilterPopup = (Popup)target;
				return;
			case 47:
				FilterPanel = (StackPanel)target;
				return;
			case 48:
				PlayersCheckBox = (CheckBox)target;
				PlayersCheckBox.Click += OnApplyFiltersClicked;
				return;
			case 49:
				ShowPlayersCheck = (CheckBox)target;
				ShowPlayersCheck.Click += OnApplyFiltersClicked;
				return;
			case 50:
				NationsCheckBox = (CheckBox)target;
				NationsCheckBox.Click += OnApplyFiltersClicked;
				return;
			case 51:
				ShowFreeAgentsCheck = (CheckBox)target;
				ShowFreeAgentsCheck.Click += OnApplyFiltersClicked;
				return;
			case 52:
				CompetitionsCheckBox = (CheckBox)target;
				CompetitionsCheckBox.Click += OnApplyFiltersClicked;
				return;
			case 53:
				OfficialsCheckBox = (CheckBox)target;
				OfficialsCheckBox.Click += OnApplyFiltersClicked;
				return;
			case 54:
				ShowLoanedCheck = (CheckBox)target;
				ShowLoanedCheck.Click += OnApplyFiltersClicked;
				return;
			case 55:
				InjuriesCheckBox = (CheckBox)target;
				InjuriesCheckBox.Click += OnApplyFiltersClicked;
				return;
			case 56:
				ShowSuspendedCheck = (CheckBox)target;
				ShowSuspendedCheck.Click += OnApplyFiltersClicked;
				return;
			case 57:
				CitiesCheckBox = (CheckBox)target;
				CitiesCheckBox.Click += OnApplyFiltersClicked;
				return;
			case 58:
				ShowFavouritesCheck = (CheckBox)target;
				return;
			case 59:
				ApplyFilterButton = (Button)target;
				ApplyFilterButton.Click += delegate
				{
					PlayersCheckBox.IsChecked = true;
					ShowPlayersCheck.IsChecked = true;
					NationsCheckBox.IsChecked = true;
					ShowFreeAgentsCheck.IsChecked = true;
					CompetitionsCheckBox.IsChecked = true;
					OfficialsCheckBox.IsChecked = true;
					ShowLoanedCheck.IsChecked = true;
					InjuriesCheckBox.IsChecked = true;
					ShowSuspendedCheck.IsChecked = true;
					CitiesCheckBox.IsChecked = true;
					SaveSearchSettings();
					AppContext2.UserSettings.Save();
				};
				return;
			case 60:
				ResetFilterButton = (Button)target;
				ResetFilterButton.Click += delegate
				{
					PlayersCheckBox.IsChecked = false;
					ShowPlayersCheck.IsChecked = false;
					NationsCheckBox.IsChecked = false;
					ShowFreeAgentsCheck.IsChecked = false;
					CompetitionsCheckBox.IsChecked = false;
					OfficialsCheckBox.IsChecked = false;
					ShowLoanedCheck.IsChecked = false;
					InjuriesCheckBox.IsChecked = false;
					ShowSuspendedCheck.IsChecked = false;
					CitiesCheckBox.IsChecked = false;
					SaveSearchSettings();
					AppContext2.UserSettings.Save();
				};
				return;
			case 61:
				HelpImage = (Image)target;
				return;
			case 62:
				WarningImage = (Image)target;
				return;
			case 63:
				ErrorImage = (Image)target;
				return;
			case 64:
				SearchTextBox = (TextBox)target;
				SearchTextBox.TextChanged += OnSearchTextChanged;
				SearchTextBox.KeyDown += OnSearchKeyDown;
				return;
			case 65:
				SearchButton = (Button)target;
				SearchButton.Click += delegate
				{
					SearchTextBox.Text = string.Empty;
				};
				return;
			case 66:
				ClearSearchButton = (Button)target;
				ClearSearchButton.Click += OnClearSearchButtonClick;
				return;
			case 67:
				AdvancedSearchButton = (Button)target;
				AdvancedSearchButton.Click += OnConnectClick;
				return;
			case 68:
				SearchPanel = (StackPanel)target;
				return;
			case 69:
				SearchGrid = (Grid)target;
				return;
			case 70:
				SearchDock = (DockPanel)target;
				return;
			case 71:
				ResultsLabel = (Label)target;
				return;
			case 72:
				ResultsImage = (Image)target;
				return;
			case 73:
				EmptyImage = (Image)target;
				return;
			case 74:
				LoadingImage = (Image)target;
				return;
			case 75:
				CountLabel = (Label)target;
				return;
			case 76:
				InfoLabel = (Label)target;
				return;
			case 77:
				DetailLabel = (Label)target;
				return;
			case 78:
				ScaleSlider = (Slider)target;
				return;
			case 79:
				MainTabs = (TabControl)target;
				MainTabs.SelectionChanged += OnMainTabSelectionChanged;
				return;
			}
			isComponentLoaded = true;
		}

		private static object ShowUpdateNotice(object state)
		{
			OptionDialog dialog = new OptionDialog();
			dialog.SetMessage(StringTable.GetString(251911523));
			string[] lines = new string[15]
			{
				StringTable.GetString(251911505),
				Environment.NewLine,
				Environment.NewLine,
				Environment.NewLine,
				StringTable.GetString(251911472),
				Environment.NewLine,
				Environment.NewLine,
				StringTable.GetString(251911665),
				Environment.NewLine,
				StringTable.GetString(251911610),
				Environment.NewLine,
				Environment.NewLine,
				StringTable.GetString(251911397),
				Environment.NewLine,
				StringTable.GetString(251908929)
			};
			dialog.SetInputText(string.Concat(lines));
			dialog.SetOptionText(StringTable.GetString(251917748));
			dialog.Height = 380.0;
			dialog.SetConfirmText(StringTable.GetString(251917417));
			dialog.SetDismissText(StringTable.GetString(251917426));
			bool? dialogResult = dialog.ShowDialog();
			if (dialogResult == true)
			{
				AppContext2.UserSettings.ShowUpdateWarning = !dialog.IsOptionChecked();
				AppContext2.UserSettings.Save();
			}
			return null;
		}

		private static bool IsTeamFavorite(FavoriteItem item)
		{
			bool result = string.Equals(item.Type, StringTable.GetString(251909034), StringComparison.InvariantCultureIgnoreCase) || string.Equals(item.Type, StringTable.GetString(251909047), StringComparison.InvariantCultureIgnoreCase);
			return result;
		}

		private static bool IsPlayerFavorite(FavoriteItem item)
		{
			bool result = string.Equals(item.Type, StringTable.GetString(251908704), StringComparison.InvariantCultureIgnoreCase);
			return result;
		}

		private static object ShowUnavailableMessage(object state)
		{
			MessageBox.Show(StringTable.GetString(251874500), StringTable.GetString(251872125), MessageBoxButton.OK, MessageBoxImage.Hand);
			return null;
		}

		private static object ShowUnavailableNotice(object state)
		{
			MessageBox.Show(StringTable.GetString(251874500), StringTable.GetString(251872125), MessageBoxButton.OK, MessageBoxImage.Hand);
			return null;
		}

		private static object ShowUnavailableWarning(object state)
		{
			MessageBox.Show(StringTable.GetString(251874500), StringTable.GetString(251872125), MessageBoxButton.OK, MessageBoxImage.Hand);
			return null;
		}

		private static void HandleFocusChanged(object sender, KeyboardFocusChangedEventArgs e)
		{
		}

		private void CaptureMouseForPanel(object sender, EventArgs e)
		{
			Mouse.Capture(FilterPanel, CaptureMode.SubTree);
		}

		private void ReleaseMouseCapture(object sender, EventArgs e)
		{
			if (Mouse.Captured == FilterPanel)
			{
				Mouse.Capture(FilterPanel, CaptureMode.None);
			}
		}

		private static bool IsHomeTextKit(KitAndColours kit)
		{
			bool result = kit.KitType == KitTypes.Text && kit.KitNumber == KitNumber.HomeKit;
			return result;
		}

		private static bool IsHomeTextKitColours(KitAndColours kit)
		{
			bool result = kit.KitType == KitTypes.Text && kit.KitNumber == KitNumber.HomeKit;
			return result;
		}

		private static bool IsHomeTextKitSelected(KitAndColours kit)
		{
			bool result = kit.KitType == KitTypes.Text && kit.KitNumber == KitNumber.HomeKit;
			return result;
		}

		private static bool IsHomeShirtKit(KitAndColours kit)
		{
			bool result = kit.KitType == KitTypes.Shirt && kit.KitNumber == KitNumber.HomeKit;
			return result;
		}

		private static object ShowUnavailableAlert(object state)
		{
			MessageBox.Show(StringTable.GetString(251874500), StringTable.GetString(251872125), MessageBoxButton.OK, MessageBoxImage.Hand);
			return null;
		}

		private sealed class AwardIdFilter
		{
			public int AwardId;

			public bool MatchesAwardId(Award award)
			{
				bool result = award.ID == AwardId;
				return result;
			}
		}

		private sealed class AwardNameFilter
		{
			public string SearchText;

			public bool MatchesSearchText(Award award)
			{
				bool result = MainWindow3.MatchesPattern(award.SearchableNames, SearchText);
				return result;
			}
		}

		private sealed partial class ExceptionDisplayHandler
		{
			public Exception CapturedError;
		}
	}
}
