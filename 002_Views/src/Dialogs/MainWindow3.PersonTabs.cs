/*
 * Builds the editor tab for one game person and adds it to the MainTabs control. There is one
 * builder for players, one for player-coaches (PlayerStaff), one for staff, and one for staff with
 * a reduced tab set. Each builder casts its argument to the expected type and reads that object's
 * MemoryAddress. It then creates a top-docked TabControl of sub-tabs and wraps it in a
 * ClosableTabItem headed with the person's DisplayedName. No page is built here: each sub-tab
 * carries only a DB_Keys page key in Content and an address in Tag, so some other code must turn
 * those into pages.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Memory.Player;
using FMRTE_GUI.Pages;
using FMRTE_Framework.Memory;
using FMRTE_Support;

namespace Dialogs {
	/// <summary>
	/// Interaction logic for MainWindow3.xaml
	/// </summary>
	internal sealed partial class MainWindow3 : Window, IBadgeHost, ILocalizable {

		/// <summary>
		/// The argument must be a Player object despite the parameter name, because it is cast
		/// directly. Every step sits inside the try, so any failure (a wrong argument type, or a
		/// throw while reading player data) leaves MainTabs unchanged, since the add to MainTabs is
		/// the last step.
		/// </summary>
		private void BuildPlayerTabs(object memAddress) {
			
			try {
				
				// A non-Player argument throws InvalidCastException here, which the catch below
				// reports.
				Player player = (Player)memAddress;
				// Most sub-tabs use this address as their Tag. Retirement and languages instead
				// use PersonMemoryAddress, so those pages receive the person record's address.
				int pMemAddress = player.MemoryAddress;

				TabControl mDataTabs = new TabControl();
				// The first argument of FromScRgb is alpha, and it is 0 here. The brush is
				// therefore fully transparent whatever the colour values are, and the same setting
				// recurs for every TabControl below.
				mDataTabs.Background = new SolidColorBrush(System.Windows.Media.Color.FromScRgb(0f, 255f, 255f, 255f));
				mDataTabs.Padding = new Thickness(3);
				mDataTabs.TabStripPlacement = Dock.Top;

				//add the main data tab set
				mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_attributes"), Content = DB_Keys.pg_player_attributes, Tag=pMemAddress });

				//add tab for contract data
				if (player.HasContract) {
					// Both the contract tab and the contract bonuses tab depend on HasContract. A
					// player without a contract gets neither.
					mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_contract"), Content = DB_Keys.pg_player_contract, Tag = pMemAddress });
					mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_contract_bonuses"), Content = DB_Keys.pg_player_contract_bonuses, Tag = pMemAddress });
				}

				//national team
				if (player.NationalTeam != null)
					mDataTabs.Items.Add(new TabItem() { Header = GetStringOrDefault("data_main_national_team", "National Team"), Content = DB_Keys.pg_player_national_team, Tag = pMemAddress });

				//transfer info
				if (player.Transfer.IsValid())
					mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_transfer_info"), Content = DB_Keys.pg_transfer_needs, Tag = pMemAddress });

				//add injury info
				if (player.IsInjured)
					mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_injury"), Content = DB_Keys.pg_player_injury, Tag = pMemAddress });

				//add process statistics
				if (GameContext.TransferOffers.Exists(register => register.PlayerMemAddress == pMemAddress))
					mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_transfer_process"), Content = DB_Keys.pg_player_transfer_process, Tag = pMemAddress });
				
				//retirement
				if (player.RetireDate != null)
					mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_retire_details"), Content = DB_Keys.pg_player_retire_details, Tag = player.PersonMemoryAddress });

				//comments
				mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_comments"), Content = DB_Keys.pg_player_comments, Tag = pMemAddress });

				//character
				mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_character"), Content = DB_Keys.pg_staff_character, Tag = pMemAddress });

				//potential
				mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_potential"), Content = DB_Keys.pg_player_potential, Tag = pMemAddress });

				//relations
				if (player.RelationsTotal > 0)
					mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_relations"), Content = DB_Keys.pg_staff_relations, Tag = pMemAddress });

				//languages
				if ( player.NumberOfLanguagesSpoken > 0 )
					mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_languages"), Content = DB_Keys.pg_staff_languages, Tag = player.PersonMemoryAddress });


				// Tabs appear in the order they are added. Conditional tabs are simply skipped
				// when their test fails. For example, a player with RelationsTotal 0 and no
				// languages goes from potential straight to stats. The transfer process tab is
				// added once if any entry in GameContext.TransferOffers matches the player's
				// address, however many offers match.
				TabControl mainStatsTabs = new TabControl();
				mainStatsTabs.Background = new SolidColorBrush(System.Windows.Media.Color.FromScRgb(0f, 255f, 255f, 255f));
				mainStatsTabs.Padding = new Thickness(3);
				// The stats and progress groups dock their tab strips on the left, so they read as
				// a second level under the top strip.
				mainStatsTabs.TabStripPlacement = Dock.Left;
				
				mainStatsTabs.Items.Add(new TabItem() { Header = getString("data_main_status"), Content = DB_Keys.pg_status, Tag = pMemAddress });
				mainStatsTabs.Items.Add(new TabItem() { Header = getString("data_main_skills"), Content = DB_Keys.pg_skills, Tag = pMemAddress });
				// This wrapper tab has no Tag. Only the status and skills tabs inside it carry the
				// address.
				mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_stats"), Content = mainStatsTabs });

				TabControl progressTabs = new TabControl();
				progressTabs.Background = new SolidColorBrush(System.Windows.Media.Color.FromScRgb(0f, 255f, 255f, 255f));
				progressTabs.Padding = new Thickness(3);
				progressTabs.TabStripPlacement = Dock.Left;

				player_progress player_progress = new player_progress();
				// All nine progress tabs share one page key. The integer in each KeyValuePair (1
				// to 9) is the only thing that distinguishes them, in step with the headers: 1 is
				// today, 4 is last month, and 9 is the last ten seasons. Changing this order or
				// numbering changes which period each header shows.
				progressTabs.Items.Add(new TabItem() { Header = getString("data_main_today"), Content = new KeyValuePair<int, string>(1, DB_Keys.pg_attr_progress), Tag = pMemAddress });
				progressTabs.Items.Add(new TabItem() { Header = getString("data_main_to_date"), Content = new KeyValuePair<int, string>(2, DB_Keys.pg_attr_progress), Tag = pMemAddress });
				progressTabs.Items.Add(new TabItem() { Header = getString("data_main_since_joined"), Content = new KeyValuePair<int, string>(3, DB_Keys.pg_attr_progress), Tag = pMemAddress });
				progressTabs.Items.Add(new TabItem() { Header = getString("data_main_last_month"), Content = new KeyValuePair<int, string>(4, DB_Keys.pg_attr_progress), Tag = pMemAddress });
				progressTabs.Items.Add(new TabItem() { Header = getString("data_main_last_quarter"), Content = new KeyValuePair<int, string>(5, DB_Keys.pg_attr_progress), Tag = pMemAddress });
				progressTabs.Items.Add(new TabItem() { Header = getString("data_main_last_season"), Content = new KeyValuePair<int, string>(6, DB_Keys.pg_attr_progress), Tag = pMemAddress });
				progressTabs.Items.Add(new TabItem() { Header = getString("data_main_last_3_seasons"), Content = new KeyValuePair<int, string>(7, DB_Keys.pg_attr_progress), Tag = pMemAddress });
				progressTabs.Items.Add(new TabItem() { Header = getString("data_main_last_6_seasons"), Content = new KeyValuePair<int, string>(8, DB_Keys.pg_attr_progress), Tag = pMemAddress });
				progressTabs.Items.Add(new TabItem() { Header = getString("data_main_last_10_seasons"), Content = new KeyValuePair<int, string>(9, DB_Keys.pg_attr_progress), Tag = pMemAddress });

				player_progress.Tag = pMemAddress;
				// The attribute progress group is always the last sub-tab for a player.
				mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_attr_progress"), Content = progressTabs, Tag = pMemAddress });
				ClosableTabItem mainTag = new ClosableTabItem(); 
				mainTag.Header = player.DisplayedName; 
				mainTag.Content = mDataTabs;
				// Player and PlayerStaff tabs use the Player icon, while both staff builders use
				// the Staff icon.
				mainTag.SetImageState(ClosableTabItem.ImageState.Player);
				ClosableTabItem newTab = mainTag;
				// The outer tab stores the Player object itself, not the address. The sub-tabs
				// hold only addresses.
				newTab.Tag = player;
				// This is the only step with a visible effect, so an exception anywhere above
				// means no partial tab is ever shown.
				MainTabs.Items.Add(newTab);
			}
			catch (Exception e) {
				// The user first sees the exception message, and then the exception is logged.
				// Because the exception is swallowed here, the caller is never told that the tab
				// was not added.
				ShowError(e, "Error showing window: " + e.Message, "Error");
				LogError(e);
			}
		}

		/// <summary>
		/// Player-coach variant. It shares the player builder's attributes, contract, retirement,
		/// character, potential, relations, languages and stats tabs, and adds staff attributes and
		/// reputation. It has no bonuses, national team, transfer, injury, comments or progress
		/// tabs. Unlike the player builder it has no try/catch, so a wrong argument type or a read
		/// failure throws to the caller.
		/// </summary>
		private void BuildPlayerStaffTabs(object memAddress) {
			// The argument is recast to PlayerStaff at every use below rather than held in a
			// local.
			int pMemAddress = ((PlayerStaff)memAddress).MemoryAddress;

			TabControl mDataTabs = new TabControl();
			mDataTabs.Background = new SolidColorBrush(System.Windows.Media.Color.FromScRgb(0f, 255f, 255f, 255f));
			mDataTabs.Padding = new Thickness(3);
			mDataTabs.TabStripPlacement = Dock.Top;

			//add the main data tab set
			mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_attributes"), Content = DB_Keys.pg_player_attributes, Tag = pMemAddress});

			//staff attributes
			mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_staff_attributes"), Content = DB_Keys.pg_staff_attributes, Tag = pMemAddress });

			//reputation
			mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_reputation"), Content = DB_Keys.pg_staff_reputation, Tag = pMemAddress });

			//add tab for contract data
			if (((PlayerStaff)memAddress).HasContract)
				mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_contract"), Content = DB_Keys.pg_player_contract, Tag = pMemAddress});

			//retirement
			if (((PlayerStaff)memAddress).RetireDate != null)
				mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_retire_details"), Content = DB_Keys.pg_player_retire_details, Tag = ((PlayerStaff)memAddress).PersonMemoryAddress });

			//character
			mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_character"), Content = DB_Keys.pg_staff_character, Tag = pMemAddress});

			//potential
			mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_potential"), Content = DB_Keys.pg_player_potential, Tag = pMemAddress});

			//relations
			if (((PlayerStaff)memAddress).RelationsTotal > 0)
				mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_relations"), Content = DB_Keys.pg_staff_relations, Tag = pMemAddress});

			//languages
			if (((PlayerStaff)memAddress).NumberOfLanguagesSpoken > 0)
				mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_languages"), Content = DB_Keys.pg_staff_languages, Tag = ((PlayerStaff)memAddress).PersonMemoryAddress});
			
			
			TabControl mainStatsTabs = new TabControl();
			mainStatsTabs.Background = new SolidColorBrush(System.Windows.Media.Color.FromScRgb(0f, 255f, 255f, 255f));
			mainStatsTabs.Padding = new Thickness(3);
			mainStatsTabs.TabStripPlacement = Dock.Left;

			mainStatsTabs.Items.Add(new TabItem() { Header = getString("data_main_status"), Content = DB_Keys.pg_status, Tag = pMemAddress});
			mainStatsTabs.Items.Add(new TabItem() { Header = getString("data_main_skills"), Content = DB_Keys.pg_skills, Tag = pMemAddress});
			// The stats group is the last sub-tab here.
			mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_stats"), Content = mainStatsTabs });

			ClosableTabItem mainTag = new ClosableTabItem();
			mainTag.Header = ((PlayerStaff)memAddress).DisplayedName;
			mainTag.Content = mDataTabs;
			mainTag.SetImageState(ClosableTabItem.ImageState.Player);
			ClosableTabItem newTab = mainTag;
			// As with players, the outer tab's Tag is the object that was passed in.
			newTab.Tag = memAddress;

			MainTabs.Items.Add(newTab);
		}
		
		/// <summary>
		/// Staff variant. It must receive a Staff object and, like the player-coach builder, lets
		/// exceptions reach the caller. Besides the profile, comments, reputation and character
		/// tabs, it adds knowledge only when KnowledgeTotal is above 0.
		/// </summary>
		private void BuildStaffTabs(object memAddress) {
			
			int pMemAddress = ((Staff)memAddress).MemoryAddress;

			TabControl mDataTabs = new TabControl();
			mDataTabs.Background = new SolidColorBrush(System.Windows.Media.Color.FromScRgb(0f, 255f, 255f, 255f));
			mDataTabs.Padding = new Thickness(3);
			mDataTabs.TabStripPlacement = Dock.Top;

			//add the main data tab set
			mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_staffProfile"), Content = DB_Keys.pg_staff_profile, Tag = pMemAddress });

			//add tab for contract data
			if (((Staff)memAddress).HasContract) {
				// Chairman, Director and ManagingDirector contracts get no contract tab. Every
				// other job type gets the staff contract page, which is a different key from the
				// player contract page.
				switch (((Staff)memAddress).Contract.JobType) {
					case JobType.Chairman:
					case JobType.Director:
					case JobType.ManagingDirector:
						break;
					default:
						// Any job type not listed above falls through to this case, including job
						// types that may be added to JobType later.
						mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_contract"), Content = DB_Keys.pg_inf_staff_contract, Tag = pMemAddress });
						break;
				}
			}
			
			//comments
			mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_comments"), Content = DB_Keys.pg_staff_comments, Tag = pMemAddress });

			//reputation
			mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_reputation"), Content = DB_Keys.pg_staff_reputation, Tag = pMemAddress });

			//character
			mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_character"), Content = DB_Keys.pg_staff_character, Tag = pMemAddress });

			//relations
			if (((Staff)memAddress).RelationsTotal > 0)
				mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_relations"), Content = DB_Keys.pg_staff_relations, Tag = pMemAddress });
			
			//knowledge areas
			if ( ((Staff)memAddress).KnowledgeTotal > 0)
				mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_knowledge"), Content = DB_Keys.pg_staff_knowledge, Tag = pMemAddress });

			//retirement
			if ( ((Staff)memAddress).RetireDate != null)
				mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_retire_details"), Content = DB_Keys.pg_player_retire_details, Tag = ((Staff)memAddress).PersonMemoryAddress });

			//languages
			if ( ((Staff)memAddress).NumberOfLanguagesSpoken > 0)
				mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_languages"), Content = DB_Keys.pg_staff_languages, Tag = ((Staff)memAddress).PersonMemoryAddress });


			// This tab has no stats or progress groups; profile is its first sub-tab.
			ClosableTabItem mainTag = new ClosableTabItem();
			mainTag.Header = ((Staff)memAddress).DisplayedName;
			mainTag.Content = mDataTabs;
			mainTag.SetImageState(ClosableTabItem.ImageState.Staff);
			ClosableTabItem newTab = mainTag;
			newTab.Tag = memAddress;

			MainTabs.Items.Add(newTab);

		}

		/// <summary>
		/// Reduced staff variant. It also casts to Staff, but omits the reputation, character,
		/// knowledge and retirement tabs.
		/// </summary>
		private void BuildBasicStaffTabs(object memAddress) {

			int pMemAddress = ((Staff)memAddress).MemoryAddress;

			TabControl mDataTabs = new TabControl();
			mDataTabs.Background = new SolidColorBrush(System.Windows.Media.Color.FromScRgb(0f, 255f, 255f, 255f));
			mDataTabs.Padding = new Thickness(3);
			mDataTabs.TabStripPlacement = Dock.Top;

			//add the main data tab set
			mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_staffProfile"), Content = DB_Keys.pg_staff_profile, Tag = pMemAddress });

			//add tab for contract data
			if (((Staff)memAddress).HasContract)
				mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_contract"), Content = DB_Keys.pg_inf_staff_contract, Tag = pMemAddress });

			//comments
			mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_comments"), Content = DB_Keys.pg_staff_comments, Tag = pMemAddress });

			//relations
			if (((Staff)memAddress).RelationsTotal > 0)
				mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_relations"), Content = DB_Keys.pg_staff_relations, Tag = pMemAddress });

			//languages
			if (((Staff)memAddress).NumberOfLanguagesSpoken > 0)
				mDataTabs.Items.Add(new TabItem() { Header = getString("data_main_languages"), Content = DB_Keys.pg_staff_languages, Tag = ((Staff)memAddress).PersonMemoryAddress });


			ClosableTabItem mainTag = new ClosableTabItem();
			mainTag.Header = ((Staff)memAddress).DisplayedName;
			mainTag.Content = mDataTabs;
			// Tag and icon follow the full staff builder, so closed or selected tabs look the same
			// whichever staff builder made them.
			mainTag.SetImageState(ClosableTabItem.ImageState.Staff);
			ClosableTabItem newTab = mainTag;
			newTab.Tag = memAddress;

			MainTabs.Items.Add(newTab);

		}
	}
}
