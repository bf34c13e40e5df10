using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Dialogs
{
	internal sealed partial class MainWindow : Window, IShell, System.Windows.Markup.IComponentConnector
	{
		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			default:
				break;
			case 1:
				rootWindow = (MainWindow)target;
				rootWindow.Loaded += OnWindowLoaded;
				rootWindow.Unloaded += OnWindowUnloaded;
				rootWindow.Initialized += delegate
				{
					var text = Environment.GetCommandLineArgs();
					foreach (var text2 in text)
					{
						if (text2.Contains(StringLookup.Get(-2054454006)))
						{
							useTransparency = false;
						}
					}
					if (!useTransparency)
					{
						AllowsTransparency = false;
					}
					AppPaths.Settings.Load();
					ApplySkin(true);
					RestoreFilterCheckboxes();
					Bootstrapper.Start();
					CompleteInitialization();
				};
				rootWindow.Closing += OnWindowClosing;
				rootWindow.PreviewKeyDown += delegate(object c, System.Windows.Input.KeyEventArgs d)
				{
					if ((!Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl)) || !Keyboard.IsKeyDown(Key.Tab))
					{
						if (Keyboard.IsKeyDown(Key.F4) && !Keyboard.IsKeyDown(Key.LeftCtrl) && !Keyboard.IsKeyDown(Key.RightCtrl))
						{
							OnLoadClick(this, null);
						}
						else if (Keyboard.IsKeyDown(Key.F3))
						{
							searchTextBox.Focus();
						}
						else if (Keyboard.IsKeyDown(Key.F2))
						{
							MainTabs.Items.Clear();
							SearchPage = null;
							AddEditorTabs(null);
						}
						else if (Keyboard.IsKeyDown(Key.F5) || ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.R)))
						{
							OnRefreshClick(null, null);
						}
						else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.F4))
						{
							if (MainTabs.SelectedItem != null)
							{
								MainTabs.Items.Remove(MainTabs.SelectedItem);
								UpdateSearchPageReference();
							}
						}
						else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.S))
						{
							OnWindowEvent(this, null);
						}
						else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.F))
						{
							OnFindClick(this, null);
						}
						else if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.M))
						{
							OnManagerClick(this, null);
						}
						else if (((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))) && Keyboard.IsKeyDown(Key.W))
						{
							resetUI();
						}
						else
						{
							if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.D1) && GameData.Gamers.Count >= 1)
							{
								if (GameData.Gamers != null)
								{
									FMRTE_Framework.GameObjects.Gamer gamer = GameData.Gamers[0] as FMRTE_Framework.GameObjects.Gamer;
									if (gamer != null && gamer.HasContract)
									{
										OpenTabFor(gamer.Contract.Club, true);
									}
								}
								return;
							}
							if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.D2) && GameData.Gamers.Count >= 2)
							{
								if (GameData.Gamers != null)
								{
									FMRTE_Framework.GameObjects.Gamer gamer2 = GameData.Gamers[1] as FMRTE_Framework.GameObjects.Gamer;
									if (gamer2 != null && gamer2.HasContract)
									{
										OpenTabFor(gamer2.Contract.Club, true);
									}
								}
								return;
							}
							if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.D3) && GameData.Gamers.Count >= 3)
							{
								if (GameData.Gamers != null)
								{
									FMRTE_Framework.GameObjects.Gamer gamer3 = GameData.Gamers[2] as FMRTE_Framework.GameObjects.Gamer;
									if (gamer3 != null && gamer3.HasContract)
									{
										OpenTabFor(gamer3.Contract.Club, true);
									}
								}
								return;
							}
							if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.D4) && GameData.Gamers.Count >= 4)
							{
								if (GameData.Gamers != null)
								{
									FMRTE_Framework.GameObjects.Gamer gamer4 = GameData.Gamers[3] as FMRTE_Framework.GameObjects.Gamer;
									if (gamer4 != null && gamer4.HasContract)
									{
										OpenTabFor(gamer4.Contract.Club, true);
									}
								}
								return;
							}
							if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)) && Keyboard.IsKeyDown(Key.D5) && GameData.Gamers.Count >= 5)
							{
								if (GameData.Gamers != null)
								{
									FMRTE_Framework.GameObjects.Gamer gamer5 = GameData.Gamers[4] as FMRTE_Framework.GameObjects.Gamer;
									if (gamer5 != null && gamer5.HasContract)
									{
										OpenTabFor(gamer5.Contract.Club, true);
									}
								}
								return;
							}
						}
					}
				};
				return;
			case 2:
				mainDock = (System.Windows.Controls.DockPanel)target;
				return;
			case 3:
				sideStack = (System.Windows.Controls.StackPanel)target;
				return;
			case 4:
				contentGrid = (System.Windows.Controls.Grid)target;
				return;
			case 5:
				logoImage = (System.Windows.Controls.Image)target;
				return;
			case 6:
				badgeImage = (System.Windows.Controls.Image)target;
				return;
			case 7:
				crestImage = (System.Windows.Controls.Image)target;
				return;
			case 8:
				BackgroundCanvas = (System.Windows.Controls.Canvas)target;
				return;
			case 9:
				overlayCanvas = (System.Windows.Controls.Canvas)target;
				return;
			case 10:
				InfoLabel = (System.Windows.Controls.Label)target;
				return;
			case 11:
				ContentGrid = (System.Windows.Controls.Grid)target;
				return;
			case 12:
				rightGrid = (System.Windows.Controls.Grid)target;
				return;
			case 13:
				BackButton = (System.Windows.Controls.Button)target;
				BackButton.Click += OnBackClick;
				return;
			case 14:
				FlagImage = (System.Windows.Controls.Image)target;
				return;
			case 15:
				ClubButton = (System.Windows.Controls.Button)target;
				ClubButton.Click += OnForwardClick;
				return;
			case 16:
				ClubLabel = (System.Windows.Controls.Label)target;
				return;
			case 17:
				ClubBadge = (FMRTE_GUI.UserControls.userControlClubBadge)target;
				return;
			case 18:
				ClubBadgeBackground = (FMRTE_GUI.UserControls.userControlClubBadgeBackground)target;
				return;
			case 19:
				navStack = (System.Windows.Controls.StackPanel)target;
				return;
			case 20:
				navGrid = (System.Windows.Controls.Grid)target;
				return;
			case 21:
				toolStack = (System.Windows.Controls.StackPanel)target;
				return;
			case 22:
				newButton = (System.Windows.Controls.Button)target;
				newButton.Click += OnNewClick;
				return;
			case 23:
				openButton = (System.Windows.Controls.Button)target;
				openButton.Click += OnWindowEvent;
				return;
			case 24:
				saveButton = (System.Windows.Controls.Button)target;
				saveButton.Click += delegate
				{
					if (gameLoaded)
					{
						ItemDescriptor currentView = Navigator.GetCurrentView();
						if (currentView != null && currentView is ContentItem)
						{
							if (AppPaths.Settings.ShowCurrentScreenNotWorkingWarning)
							{
								PromptWindow prompt = new PromptWindow();
								prompt.SetTitle(StringLookup.Get(-2054454789));
								prompt.SetMessage(StringLookup.Get(-2054454842) + currentView.Description + StringLookup.Get(-2054454899));
								prompt.SetCheckBoxText(StringLookup.Get(-2054455020));
								prompt.Height = 150.0;
								prompt.SetOkText(StringLookup.Get(-2054455071));
								prompt.SetCancelText(StringLookup.Get(-2054455062));
								bool? flag = prompt.ShowDialog();
								if (flag.GetValueOrDefault() && flag.HasValue)
								{
									AppPaths.Settings.ShowCurrentScreenNotWorkingWarning = !prompt.IsCheckBoxChecked();
									AppPaths.Settings.Save();
								}
							}
						}
						else
						{
							if (AppPaths.Settings.ShowCurrentScreenWarning)
							{
								PromptWindow prompt2 = new PromptWindow();
								prompt2.SetTitle(StringLookup.Get(-2054455073));
								prompt2.SetMessage(StringLookup.Get(-2054455128) + Environment.NewLine + Environment.NewLine + StringLookup.Get(-2054455222) + Environment.NewLine + Environment.NewLine + StringLookup.Get(-2054454300) + Environment.NewLine + StringLookup.Get(-2054454320));
								prompt2.SetCheckBoxText(StringLookup.Get(-2054455020));
								prompt2.Height = 300.0;
								prompt2.SetOkText(StringLookup.Get(-2054455071));
								prompt2.SetCancelText(StringLookup.Get(-2054455062));
								bool? flag2 = prompt2.ShowDialog();
								if (flag2.GetValueOrDefault() && flag2.HasValue)
								{
									AppPaths.Settings.ShowCurrentScreenWarning = !prompt2.IsCheckBoxChecked();
									AppPaths.Settings.Save();
								}
							}
							FMRTE_Framework.GameObjects.BaseObject currentObject = AppSession.GetCurrentObject();
							if (currentObject != null)
							{
								OpenTabFor(currentObject, true);
							}
						}
					}
					else
					{
						MessageBox.Show(StringLookup.Get(-2054453545), StringLookup.Get(-2054431873), MessageBoxButton.OK, MessageBoxImage.Asterisk);
					}
				};
				return;
			case 25:
				reloadButton = (System.Windows.Controls.Button)target;
				reloadButton.Click += OnRefreshClick;
				return;
			case 26:
				deleteButton = (System.Windows.Controls.Button)target;
				deleteButton.Click += delegate
				{
					try
					{
						Process.Start(StringLookup.Get(-2054454530));
					}
					catch (Exception)
					{
					}
				};
				return;
			case 27:
				exportButton = (System.Windows.Controls.Button)target;
				exportButton.Click += OnExportClick;
				return;
			case 28:
				bottomGrid = (System.Windows.Controls.Grid)target;
				return;
			case 29:
				bottomStack = (System.Windows.Controls.StackPanel)target;
				return;
			case 30:
				playButton = (System.Windows.Controls.Button)target;
				playButton.Click += delegate
				{
					if (TrySaveChanges(true, true))
					{
						OpenNewTab();
					}
				};
				return;
			case 31:
				pauseButton = (System.Windows.Controls.Button)target;
				pauseButton.Click += OnFindClick;
				return;
			case 32:
				nextButton = (System.Windows.Controls.Button)target;
				nextButton.Click += OnManagerClick;
				return;
			case 33:
				previousButton = (System.Windows.Controls.Button)target;
				previousButton.Click += delegate
				{
					if (TrySaveChanges(true, true))
					{
						OpenNewSecondaryTab();
					}
				};
				return;
			case 34:
				stopButton = (System.Windows.Controls.Button)target;
				stopButton.Click += OnStopClick;
				return;
			case 35:
				skipButton = (System.Windows.Controls.Button)target;
				skipButton.Click += delegate
				{
					if (TrySaveChanges(true, true))
					{
						ShowFreezerManager();
					}
				};
				return;
			case 36:
				pageNumberButton = (System.Windows.Controls.Button)target;
				pageNumberButton.Click += OnPageNumberClick;
				return;
			case 37:
				GamersMenu = (System.Windows.Controls.MenuItem)target;
				return;
			case 38:
				editMenuItem = (System.Windows.Controls.MenuItem)target;
				return;
			case 39:
				ShortlistsMenuItem = (System.Windows.Controls.MenuItem)target;
				return;
			case 40:
				toolsMenuItem = (System.Windows.Controls.MenuItem)target;
				return;
			case 41:
				helpMenuItem = (System.Windows.Controls.MenuItem)target;
				return;
			case 42:
				((System.Windows.Controls.MenuItem)target).Click += delegate
				{
					AddSettingsTabs();
					MainTabs.SelectedIndex = MainTabs.Items.Count - 1;
				};
				return;
			case 43:
				((System.Windows.Controls.MenuItem)target).Click += OpenLink;
				return;
			case 44:
				((System.Windows.Controls.MenuItem)target).Click += delegate
				{
					try
					{
						AddEditorTabs(null);
					}
					catch (Exception e)
					{
						LogException(e);
					}
				};
				return;
			case 45:
				filterGrid = (System.Windows.Controls.Grid)target;
				return;
			case 46:
				DonationPopup = (System.Windows.Controls.Primitives.Popup)target;
				return;
			case 47:
				FilterPanel = (System.Windows.Controls.StackPanel)target;
				return;
			case 48:
				PlayersCheckBox = (System.Windows.Controls.CheckBox)target;
				PlayersCheckBox.Click += OnSaveFilterClick;
				return;
			case 49:
				StaffCheckBox = (System.Windows.Controls.CheckBox)target;
				StaffCheckBox.Click += OnSaveFilterClick;
				return;
			case 50:
				NationsCheckBox = (System.Windows.Controls.CheckBox)target;
				NationsCheckBox.Click += OnSaveFilterClick;
				return;
			case 51:
				TeamsCheckBox = (System.Windows.Controls.CheckBox)target;
				TeamsCheckBox.Click += OnSaveFilterClick;
				return;
			case 52:
				CompetitionsCheckBox = (System.Windows.Controls.CheckBox)target;
				CompetitionsCheckBox.Click += OnSaveFilterClick;
				return;
			case 53:
				OfficialsCheckBox = (System.Windows.Controls.CheckBox)target;
				OfficialsCheckBox.Click += OnSaveFilterClick;
				return;
			case 54:
				StadiumsCheckBox = (System.Windows.Controls.CheckBox)target;
				StadiumsCheckBox.Click += OnSaveFilterClick;
				return;
			case 55:
				InjuriesCheckBox = (System.Windows.Controls.CheckBox)target;
				InjuriesCheckBox.Click += OnSaveFilterClick;
				return;
			case 56:
				WeatherCheckBox = (System.Windows.Controls.CheckBox)target;
				WeatherCheckBox.Click += OnSaveFilterClick;
				return;
			case 57:
				CitiesCheckBox = (System.Windows.Controls.CheckBox)target;
				CitiesCheckBox.Click += OnSaveFilterClick;
				return;
			case 58:
				statusFilter = (System.Windows.Controls.CheckBox)target;
				return;
			case 59:
				applyButton = (System.Windows.Controls.Button)target;
				applyButton.Click += OnApplyFilterClick;
				return;
			case 60:
				clearButton = (System.Windows.Controls.Button)target;
				clearButton.Click += delegate
				{
					PlayersCheckBox.IsChecked = false;
					StaffCheckBox.IsChecked = false;
					NationsCheckBox.IsChecked = false;
					TeamsCheckBox.IsChecked = false;
					CompetitionsCheckBox.IsChecked = false;
					OfficialsCheckBox.IsChecked = false;
					StadiumsCheckBox.IsChecked = false;
					InjuriesCheckBox.IsChecked = false;
					WeatherCheckBox.IsChecked = false;
					CitiesCheckBox.IsChecked = false;
					SaveFilterSettings();
					AppPaths.Settings.Save();
				};
				return;
			case 61:
				previewImage = (System.Windows.Controls.Image)target;
				return;
			case 62:
				thumbnailImage = (System.Windows.Controls.Image)target;
				return;
			case 63:
				placeholderImage = (System.Windows.Controls.Image)target;
				return;
			case 64:
				searchTextBox = (System.Windows.Controls.TextBox)target;
				searchTextBox.TextChanged += delegate
				{
					if (searchTextBox.Text != string.Empty)
					{
						searchButton.IsEnabled = true;
					}
					else
					{
						searchButton.IsEnabled = false;
					}
				};
				searchTextBox.KeyDown += OnSearchKeyDown;
				return;
			case 65:
				searchButton = (System.Windows.Controls.Button)target;
				searchButton.Click += delegate
				{
					searchTextBox.Text = string.Empty;
				};
				return;
			case 66:
				advancedButton = (System.Windows.Controls.Button)target;
				advancedButton.Click += OnAdvancedSearchClick;
				return;
			case 67:
				resetButton = (System.Windows.Controls.Button)target;
				resetButton.Click += OnLoadClick;
				return;
			case 68:
				resultsStack = (System.Windows.Controls.StackPanel)target;
				return;
			case 69:
				resultsGrid = (System.Windows.Controls.Grid)target;
				return;
			case 70:
				resultsDock = (System.Windows.Controls.DockPanel)target;
				return;
			case 71:
				resultsLabel = (System.Windows.Controls.Label)target;
				return;
			case 72:
				primaryImage = (System.Windows.Controls.Image)target;
				return;
			case 73:
				secondaryImage = (System.Windows.Controls.Image)target;
				return;
			case 74:
				tertiaryImage = (System.Windows.Controls.Image)target;
				return;
			case 75:
				StatusLabel = (System.Windows.Controls.Label)target;
				return;
			case 76:
				HeaderLabel = (System.Windows.Controls.Label)target;
				return;
			case 77:
				summaryLabel = (System.Windows.Controls.Label)target;
				return;
			case 78:
				zoomSlider = (System.Windows.Controls.Slider)target;
				return;
			case 79:
				MainTabs = (System.Windows.Controls.TabControl)target;
				MainTabs.SelectionChanged += delegate
				{
					try
					{
						if (MainTabs.SelectedItem is System.Windows.Controls.TabItem)
						{
							System.Windows.Controls.TabItem tabItem = (System.Windows.Controls.TabItem)MainTabs.SelectedItem;
							ContentGrid.Visibility = Visibility.Visible;
							if (tabItem.Tag == null)
							{
								ResetColours();
							}
							else
							{
								int num;
								if (tabItem.Tag is FMRTE_Framework.GameObjects.BaseObject)
								{
									num = ((FMRTE_Framework.GameObjects.BaseObject)tabItem.Tag).MemoryAddress;
									if (currentPageIndex == num)
									{
										return;
									}
									currentPageIndex = num;
								}
								else
								{
									currentPageIndex = -1;
								}
								ClubBadgeBackground.Visibility = Visibility.Collapsed;
								ClubBadge.Visibility = Visibility.Collapsed;
								if (tabItem.Tag is FMRTE_Framework.GameObjects.PlayerStaff)
								{
									ShowPlayerStaff(tabItem);
								}
								else if (tabItem.Tag is FMRTE_Framework.GameObjects.Player)
								{
									ShowPlayer(tabItem);
								}
								else if (tabItem.Tag is FMRTE_Framework.GameObjects.Gamer)
								{
									ShowGamer(tabItem);
								}
								else if (tabItem.Tag is FMRTE_Framework.GameObjects.Staff)
								{
									ShowStaff(tabItem);
								}
								else if (tabItem.Tag is FMRTE_Framework.GameObjects.Agent)
								{
									ShowAgent(tabItem);
								}
								else if (tabItem.Tag is FMRTE_Framework.GameObjects.Club)
								{
									ShowClub(tabItem);
								}
								else if (tabItem.Tag is FMRTE_Framework.GameObjects.Nation)
								{
									ShowNation(tabItem);
								}
								else if (tabItem.Tag is FMRTE_Framework.GameObjects.City)
								{
									ResetColours();
									InfoLabel.Content = ((FMRTE_Framework.GameObjects.City)tabItem.Tag).Name;
								}
								else if (tabItem.Tag is FMRTE_Framework.GameObjects.Stadium)
								{
									ResetColours();
									InfoLabel.Content = ((FMRTE_Framework.GameObjects.Stadium)tabItem.Tag).Name;
								}
								else if (tabItem.Tag is FMRTE_Framework.GameObjects.LocalRegion)
								{
									ResetColours();
									InfoLabel.Content = ((FMRTE_Framework.GameObjects.LocalRegion)tabItem.Tag).Name;
								}
								else if (tabItem.Tag is FMRTE_Framework.GameObjects.Weather)
								{
									ResetColours();
									InfoLabel.Content = ((FMRTE_Framework.GameObjects.Weather)tabItem.Tag).Name;
								}
								else if (tabItem.Tag is FMRTE_Framework.GameObjects.Official)
								{
									ResetColours();
									InfoLabel.Content = ((FMRTE_Framework.GameObjects.Official)tabItem.Tag).DisplayedName;
								}
								else if (tabItem.Tag is FMRTE_Framework.GameObjects.League)
								{
									if (LeagueSettings.Level <= 0)
									{
										ResetColours();
									}
									else
									{
										ShowLeague(tabItem);
									}
									InfoLabel.Content = ((FMRTE_Framework.GameObjects.League)tabItem.Tag).Name;
								}
								else
								{
									ResetColours();
								}
							}
						}
						ScrollViewer scrollViewer = (ScrollViewer)VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(VisualTreeHelper.GetChild(MainTabs, 0), 0), 0), 0);
						scrollViewer.ScrollToBottom();
					}
					catch (Exception e)
					{
						LogException(e);
					}
				};
				return;
			}
			componentLoaded = true;
		}
	}
}
