/*
 * Builds closable top-level tabs in MainTabs for game objects, and opens the search and shortlist
 * tabs. OpenTabFor picks a builder by the object's runtime type, and each builder appends one tab
 * at the end of MainTabs. A builder nests a top-docked TabControl of sections, with left-docked
 * inner TabControls for the career and progress groups. Which sections appear depends on the
 * object's state when the tab is built, such as contract, injury, relations or languages. Inner
 * tabs carry an integer address in Tag, and the outer tab carries the object itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using FMRTE_GUI.Pages;
using FMRTE_Framework;
using FMRTE_GUI.Helpers;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.CustomControls.CloseableTabItem;
using System.Windows.Controls;
using System.Windows.Media;

namespace Dialogs {
	/// <summary>
	/// Interaction logic for MainWindow.xaml
	/// </summary>
	sealed partial class MainWindow : Window, IShell {

		#region Page interaction
		/// <summary>
		/// Opens a tab for a; b asks that the new tab be selected. Exceptions thrown here or by
		/// builders without their own handler are shown in a dialog and logged, not rethrown.
		/// </summary>
		public void OpenTabFor(object a, bool b) {
			bool c;
			try {
				c = true;
				// Only BaseObject instances are address-checked: one with MemoryAddress zero or
				// negative is ignored silently. Any other type passes this check and reaches the
				// type chain.
				if (a is BaseObject &&
					((BaseObject)a).MemoryAddress <= 0) {
					return;
				}

				// Checks run in order and the first match wins, so PlayerStaff is tested before
				// Player and Staff. An object matching several of these types therefore gets the
				// PlayerStaff layout.
				if (a is PlayerStaff) {
					AddPlayerStaffTabs(a);
				}
				else if (a is Player) {
					int n = MainTabs.Items.Count;
					AddPlayerTabs(a);
					c = MainTabs.Items.Count > n;
				}
				else if (a is Gamer) {
					AddStaffTab(a);
				}
				else if (a is Staff) {
					AddStaffTabs(a);
				}
				else if (a is Club) {
					AddClubTab(a);
				}
				else if (a is Team) {
					// Teams and standings have no tab of their own and open their club's tab. A
					// Standing goes Standing to Team to Club.
					AddClubTab(((Team)a).Club);
				}
				else if (a is Standing) {
					AddClubTab(((Standing)a).Team.Club);
				}
				else if (a is Nation) {
					AddNationTab(a);
				}
				else if (a is Stadium) {
					AddStadiumTab(a);
				}
				else if (a is City) {
					AddCityTab(a);
				}
				else if (a is Agent) {
					AddAgentTab(a);
				}
				else if (a is LocalRegion) {
					AddLocalRegionTab(a);
				}
				else if (a is Official) {
					AddOfficialTab(a);
				}
				else if (a is Injury) {
					AddInjuryTab(a);
				}
				else if (a is Weather) {
					AddWeatherTab(a);
				}
				else if (a is League) {
					AddLeagueTab(a);
				}
				else if (a is Award) {
					AddAwardTab(a);
				}
				else if (a is MediaSource) {
					AddMediaSourceTab(a);
				}
				else {
					// Unknown types add nothing, and clearing c stops the selection step from
					// changing the current tab.
					c = false;
				}

				// Selecting Count minus one works because every builder appends its tab at the
				// end. With three tabs already open, a new player tab lands at index 3, and index
				// 3 is selected.
				if (b && c) {
					MainTabs.SelectedIndex = MainTabs.Items.Count - 1;
				}
			}
			catch (Exception ex) {
				ShowErrorDialog(ex, StringLookup.yo(-2054448953) + ex.Message, StringLookup.yo(-2054436006));
				LogException(ex);
			}
		}

		/// <summary>
		/// Always adds a new search page rather than reusing an open one, selects it, and returns
		/// it so the caller can drive it.
		/// </summary>
		public searchPage OpenSearchTab() {
			searchPage a = new searchPage();
			CloseableTabItem tab = new CloseableTabItem {
				Header = this.getString(StringLookup.yo(-2054448966)),
				Content = a,
				TabImage = CloseableTabItem.TabIcon.Search
			};
			MainTabs.Items.Add(tab);
			MainTabs.SelectedItem = tab;

			return a;
		}

		/// <summary>
		/// The header joins a localised prefix, a separator string and the file name without its
		/// extension, so a path ending in keepers.txt shows keepers.
		/// </summary>
		public void OpenShortlistFile(string a) {
			shortlists b = new shortlists();
			CloseableTabItem tab = new CloseableTabItem {
				Header = this.getString(StringLookup.yo(-2054449013)) + StringLookup.yo(-2054432584) + Path.GetFileNameWithoutExtension(a),
				Content = b,
				TabImage = CloseableTabItem.TabIcon.Search
			};
			MainTabs.Items.Add(tab);
			// The shortlist is loaded after the tab is in MainTabs and before it is selected.
			b.viewShortList(a);
			MainTabs.SelectedItem = tab;
		}

		/// <summary>
		/// Finds the tab whose Content is the SearchPage instance, comparing by reference, and
		/// selects the first match. Nothing happens if SearchPage is null or no tab holds it.
		/// </summary>
		public void SelectSearchTab() {
			if (SearchPage == null) {
				return;
			}

			for (int i = 0; i < MainTabs.Items.Count; i++) {
				TabItem tab = (TabItem)MainTabs.Items[i];
				if (tab.Content != (object)SearchPage) {
					continue;
				}

				MainTabs.SelectedIndex = i;
				break;
			}
		}
		#endregion

		#region Objects

		/// <summary>
		/// Builds the player view. Optional sections are added only when the player currently has a
		/// contract, a valid transfer, an injury, a matching transfer record, a retire date,
		/// relations or spoken languages. Failures are caught here, shown and logged, so they never
		/// reach OpenTabFor's handler.
		/// </summary>
		private void AddPlayerTabs(object a) {
			player_progress progressPg;
			CloseableTabItem tab;
			try {
				// state.player must be set before the Exists call below, because
				// MatchesTransferPlayer is the predicate run against each TransferInfo.
				PlayerState state = new PlayerState();
				Player pl = (Player)a;
				state.player = pl;
				int plAddr = pl.MemoryAddress;
				// A Color.FromScRgb alpha of zero makes the background fully transparent.
				TabControl mainTabs = new TabControl {
					Background = new SolidColorBrush(Color.FromScRgb(0, 255, 255, 255)),
					Padding = new Thickness(3),
					TabStripPlacement = Dock.Top
				};
				// Section tabs hold a StringLookup string as Content, not a page, plus the
				// player's MemoryAddress in Tag.
				mainTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054449066)),
					Content = StringLookup.yo(-2054449118),
					Tag = plAddr
				});
				if (pl.HasContract) {
					mainTabs.Items.Add(new TabItem {
						Header = this.getString(StringLookup.yo(-2054449125)),
						Content = StringLookup.yo(-2054448172),
						Tag = plAddr
					});

				}

				if (pl.Transfer.IsValid()) {
					mainTabs.Items.Add(new TabItem {
						Header = this.getString(StringLookup.yo(-2054448190)),
						Content = StringLookup.yo(-2054448228),
						Tag = plAddr
					});
				}

				if (pl.IsInjured) {
					mainTabs.Items.Add(new TabItem {
						Header = this.getString(StringLookup.yo(-2054448246)),
						Content = StringLookup.yo(-2054448292),
						Tag = plAddr
					});
				}

				// Adds the section only when at least one TransferInfo in GameData.aju satisfies
				// the predicate. An empty list adds nothing.
				if (GameData.aju.Exists(new Predicate<TransferInfo>(state.MatchesTransferPlayer))) {
					mainTabs.Items.Add(new TabItem {
						Header = this.getString(StringLookup.yo(-2054448331)),
						Content = StringLookup.yo(-2054448371),
						Tag = plAddr
					});
				}

				// The retirement and languages sections are tagged with PersonMemoryAddress rather
				// than MemoryAddress.
				if (pl.RetireDate != null) {
					mainTabs.Items.Add(new TabItem {
						Header = this.getString(StringLookup.yo(-2054448410)),
						Content = StringLookup.yo(-2054448459),
						Tag = pl.PersonMemoryAddress
					});
				}

				mainTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054448479)),
					Content = StringLookup.yo(-2054448499),
					Tag = plAddr
				});

				mainTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054448520)),
					Content = StringLookup.yo(-2054448566),
					Tag = plAddr
				});

				mainTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054448607)),
					Content = StringLookup.yo(-2054449671),
					Tag = plAddr
				});

				if (pl.RelationsTotal > 0) {
					mainTabs.Items.Add(new TabItem {
						Header = this.getString(StringLookup.yo(-2054449700)),
						Content = StringLookup.yo(-2054449759),
						Tag = plAddr
					});
				}

				if (pl.NumberOfLanguagesSpoken > 0) {
					mainTabs.Items.Add(new TabItem {
						Header = this.getString(StringLookup.yo(-2054449768)),
						Content = StringLookup.yo(-2054449811),
						Tag = pl.PersonMemoryAddress
					});
				}

				TabControl careerTabs = new TabControl {
					Background = new SolidColorBrush(Color.FromScRgb(0, 255, 255, 255)),
					Padding = new Thickness(3),
					TabStripPlacement = Dock.Left
				};
				careerTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054449852)),
					Content = StringLookup.yo(-2054449902),
					Tag = plAddr
				});
				careerTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054449929)),
					Content = StringLookup.yo(-2054449976),
					Tag = plAddr
				});
				// The career group tab itself has no Tag; only its two inner tabs carry the
				// address.
				mainTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054450003)),
					Content = careerTabs,
				});

				TabControl progressTabs = new TabControl {
					Background = new SolidColorBrush(Color.FromScRgb(0, 255, 255, 255)),
					Padding = new Thickness(3),
					TabStripPlacement = Dock.Left
				};
				progressPg = new player_progress();

				// All nine progress tabs share one string, and the integer key from 1 to 9 in the
				// KeyValuePair is what tells them apart.
				progressTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054450049)),
					Content = new KeyValuePair<int, string>(1, StringLookup.yo(-2054450122)),
					Tag = plAddr
				});
				progressTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054450132)),
					Content = new KeyValuePair<int, string>(2, StringLookup.yo(-2054450122)),
					Tag = plAddr
				});
				progressTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054449180)),
					Content = new KeyValuePair<int, string>(3, StringLookup.yo(-2054450122)),
					Tag = plAddr
				});
				progressTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054449232)),
					Content = new KeyValuePair<int, string>(4, StringLookup.yo(-2054450122)),
					Tag = plAddr
				});
				progressTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054449266)),
					Content = new KeyValuePair<int, string>(5, StringLookup.yo(-2054450122)),
					Tag = plAddr
				});
				progressTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054449318)),
					Content = new KeyValuePair<int, string>(6, StringLookup.yo(-2054450122)),
					Tag = plAddr
				});
				progressTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054449389)),
					Content = new KeyValuePair<int, string>(7, StringLookup.yo(-2054450122)),
					Tag = plAddr
				});
				progressTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054449436)),
					Content = new KeyValuePair<int, string>(8, StringLookup.yo(-2054450122)),
					Tag = plAddr
				});
				progressTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054449470)),
					Content = new KeyValuePair<int, string>(9, StringLookup.yo(-2054450122)),
					Tag = plAddr
				});
				progressPg.Tag = plAddr;
				mainTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054449513)),
					Content = progressTabs,
					Tag = plAddr
				});

				tab = new CloseableTabItem {
					Header = pl.DisplayedName,
					Content = mainTabs,
					TabImage = CloseableTabItem.TabIcon.Player
				};
				// The outer tab keeps the Player object itself in Tag, while inner tabs keep only
				// integer addresses.
				tab.Tag = pl;

				MainTabs.Items.Add(tab);
			}
			catch (Exception ex) {
				ShowErrorDialog(ex, StringLookup.yo(-2054449560) + ex.Message, StringLookup.yo(-2054436006));
				LogException(ex);
			}
		}

		/// <summary>
		/// Builds the section layout for PlayerStaff objects. It always adds the first three
		/// sections, then adds contract, relations and languages sections only when they apply. It
		/// has no progress group and no transfer or injury sections. There is no try block, so
		/// exceptions reach OpenTabFor's handler.
		/// </summary>
		private void AddPlayerStaffTabs(object a) {
			PlayerStaff pl = (PlayerStaff)a;
			int plAddr = pl.MemoryAddress;
			TabControl mainTabs = new TabControl {
				Background = new SolidColorBrush(Color.FromScRgb(0, 255, 255, 255)),
				Padding = new Thickness(3),
				TabStripPlacement = Dock.Top
			};
			mainTabs.Items.Add(new TabItem {
				Header = this.getString(StringLookup.yo(-2054449066)),
				Content = StringLookup.yo(-2054449118),
				Tag = plAddr
			});
			mainTabs.Items.Add(new TabItem {
				Header = this.getString(StringLookup.yo(-2054449595)),
				Content = StringLookup.yo(-2054449636),
				Tag = plAddr
			});
			mainTabs.Items.Add(new TabItem {
				Header = this.getString(StringLookup.yo(-2054450690)),
				Content = StringLookup.yo(-2054450739),
				Tag = plAddr
			});

			// The contract section is shown only when HasContract is true at the moment the tab is
			// built.
			if (pl.HasContract) {
				mainTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054449125)),
					Content = StringLookup.yo(-2054448172),
					Tag = plAddr
				});
			}

			mainTabs.Items.Add(new TabItem {
				Header = this.getString(StringLookup.yo(-2054448520)),
				Content = StringLookup.yo(-2054448566),
				Tag = plAddr
			});

			mainTabs.Items.Add(new TabItem {
				Header = this.getString(StringLookup.yo(-2054448607)),
				Content = StringLookup.yo(-2054449671),
				Tag = plAddr
			});

			if (pl.RelationsTotal > 0) {
				mainTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054449700)),
					Content = StringLookup.yo(-2054449759),
					Tag = plAddr
				});
			}

			// Languages are tagged with PersonMemoryAddress, as in the player view.
			if (pl.NumberOfLanguagesSpoken > 0) {
				mainTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054449768)),
					Content = StringLookup.yo(-2054449811),
					Tag = pl.PersonMemoryAddress
				});
			}

			TabControl careerTabs = new TabControl {
				Background = new SolidColorBrush(Color.FromScRgb(0, 255, 255, 255)),
				Padding = new Thickness(3),
				TabStripPlacement = Dock.Left
			};
			careerTabs.Items.Add(new TabItem {
				Header = this.getString(StringLookup.yo(-2054449852)),
				Content = StringLookup.yo(-2054449902),
				Tag = plAddr
			});
			careerTabs.Items.Add(new TabItem {
				Header = this.getString(StringLookup.yo(-2054449929)),
				Content = StringLookup.yo(-2054449976),
				Tag = plAddr
			});
			mainTabs.Items.Add(new TabItem {
				Header = this.getString(StringLookup.yo(-2054450003)),
				Content = careerTabs,
			});

			CloseableTabItem tab = new CloseableTabItem {
				Header = pl.DisplayedName,
				Content = mainTabs,
				TabImage = CloseableTabItem.TabIcon.Player
			};
			tab.Tag = pl;

			MainTabs.Items.Add(tab);
		}

		/// <summary>
		/// Builds the staff view with a Staff tab icon. Exceptions propagate to OpenTabFor's
		/// handler.
		/// </summary>
		private void AddStaffTabs(object a) {
			Staff pl = (Staff)a;
			int plAddr = pl.MemoryAddress;
			TabControl mainTabs = new TabControl {
				Background = new SolidColorBrush(Color.FromScRgb(0, 255, 255, 255)),
				Padding = new Thickness(3),
				TabStripPlacement = Dock.Top
			};
			mainTabs.Items.Add(new TabItem {
				Header = this.getString(StringLookup.yo(-2054450760)),
				Content = StringLookup.yo(-2054450805),
				Tag = plAddr
			});
			// The section is added only when the staff member has a contract whose JobType is not
			// Director, Chairman or ManagingDirector. Staff without a contract never get it.
			if (pl.HasContract) {
				if (pl.Contract.JobType != JobType.Director &&
				pl.Contract.JobType != JobType.Chairman &&
				pl.Contract.JobType != JobType.ManagingDirector) {
					mainTabs.Items.Add(new TabItem {
						Header = this.getString(StringLookup.yo(-2054450845)),
						Content = StringLookup.yo(-2054450893),
						Tag = plAddr
					});
				}
			}

			mainTabs.Items.Add(new TabItem {
				Header = this.getString(StringLookup.yo(-2054450690)),
				Content = StringLookup.yo(-2054450739),
				Tag = plAddr
			});
			mainTabs.Items.Add(new TabItem {
				Header = this.getString(StringLookup.yo(-2054450904)),
				Content = StringLookup.yo(-2054450966),
				Tag = plAddr
			});

			if (pl.RelationsTotal > 0) {
				mainTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054449700)),
					Content = StringLookup.yo(-2054449759),
					Tag = plAddr
				});
			}

			// The section appears only when KnowledgeTotal is positive. A total of zero adds
			// nothing.
			if (pl.KnowledgeTotal > 0) {
				mainTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054450999)),
					Content = StringLookup.yo(-2054451042),
					Tag = plAddr
				});
			}

			// The retirement section uses PersonMemoryAddress, matching the player view.
			if (pl.RetireDate != null) {
				mainTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054448410)),
					Content = StringLookup.yo(-2054448459),
					Tag = pl.PersonMemoryAddress
				});
			}

			if (pl.NumberOfLanguagesSpoken > 0) {
				mainTabs.Items.Add(new TabItem {
					Header = this.getString(StringLookup.yo(-2054449768)),
					Content = StringLookup.yo(-2054449811),
					Tag = pl.PersonMemoryAddress
				});
			}

			CloseableTabItem tab = new CloseableTabItem {
				Header = pl.DisplayedName,
				Content = mainTabs,
				TabImage = CloseableTabItem.TabIcon.Staff
			};
			// As with players, the staff object itself is stored on the outer tab.
			tab.Tag = pl;

			MainTabs.Items.Add(tab);
		}
		#endregion
	}
}
