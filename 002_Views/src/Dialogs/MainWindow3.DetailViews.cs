/*
 * Fills the editor window's header for whatever record a tab holds. Each Show method casts the
 * tab's Tag to one record type, writes the name line, a club or league link and a nation link, and
 * requests the nation flag. Colours and badges come from ApplyClubKit when a club is involved and
 * from ApplyNationKit otherwise. Both paint the shared BackgroundCanvas, the foregrounds of the
 * four text controls and the badge images. The Tag set on ClubButton and NationButton is the
 * linked record, or null when there is none.
 */
namespace Dialogs
{
	//WPF
	using System.Windows.Threading;
	using System;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using FMRTE_Framework.GameObjects;

	internal sealed partial class MainWindow3 : Window, IBadgeHost, ILocalizable
	{
		/// <summary>
		/// Casts the tab's Tag to Player, so the tab must hold a Player. Any exception ends the
		/// method and leaves the header partly updated.
		/// </summary>
		private void ShowPlayerDetails2(TabItem tab)
		{
			try
			{
				var player = (Player)tab.Tag;

				// The squad number starts the status line only when it is above zero, so 0 or a
				// negative number leaves the line starting with the name.
				var num = player.Number;

				var flag = num > 0;

				if (flag)
				{
					StatusLabel.Content = num + ResourceStrings.dod(251914202) + player.DisplayedName + ResourceStrings.dod(251877424) + player.Age + ResourceStrings.dod(251887333) + getString(ResourceStrings.dod(251914147)) + ResourceStrings.dod(251879404);
				}
				else
				{
					StatusLabel.Content = player.DisplayedName + ResourceStrings.dod(251877424) + player.Age + ResourceStrings.dod(251887333) + getString(ResourceStrings.dod(251914147)) + ResourceStrings.dod(251879404);
				}

				// A loan contract wins over the permanent contract, so a loaned player is shown
				// and coloured by the loan club. With neither contract, the button gets fixed
				// text, a null Tag and the nation's colours.
				flag = !player.HasLoanContract;

				if (!flag)
				{
					ClubButton.Content = player.LoanContract.Club.ShortName;
					ClubButton.Tag = player.LoanContract.Club;
					ApplyClubKit(player.LoanContract.Club);
				}
				else if (player.HasContract)
				{
					ClubButton.Content = player.Contract.Club.ShortName;
					ClubButton.Tag = player.Contract.Club;
					ApplyClubKit(player.Contract.Club);
				}
				else
				{
					ClubButton.Content = getString(ResourceStrings.dod(251914120));
					ClubButton.Tag = null;
					ApplyNationKit(player.Nation);
				}

				NationButton.Content = player.Nation.Name;
				NationButton.Tag = player.Nation;
				HomeImage.Source = null;
				LoadNationFlag(player.Nation.ID);
				HomeImage.Visibility = Visibility.Visible;
				DetailGrid.Visibility = Visibility.Visible;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Builds the same header as ShowPlayerDetails2 but without a squad number.
		/// </summary>
		private void ShowStaffDetails(TabItem tab)
		{
			try
			{
				var staff = (Staff)tab.Tag;

				StatusLabel.Content = staff.DisplayedName + ResourceStrings.dod(251873320) + staff.Age + ResourceStrings.dod(251887333) + getString(ResourceStrings.dod(251914147)) + ResourceStrings.dod(251879404);

				if (staff.HasContract)
				{
					ClubButton.Content = staff.Contract.Club.ShortName;
					ClubButton.Tag = staff.Contract.Club;
					ApplyClubKit(staff.Contract.Club);
				}
				else
				{
					// Without a contract, the nation's colours are applied first, whatever the
					// button ends up showing. A national team job is preferred over a club team
					// job, and each link's Tag is a new Nation or Club built from that team's
					// ClubAddress.
					ApplyNationKit(staff.Nation);

					if (staff.NationalTeam != null)
					{
						ClubButton.Content = staff.NationalTeam + ResourceStrings.dod(251887333) + staff.NationalTeamJob;
						ClubButton.Tag = new Nation(staff.NationalTeam.ClubAddress);
					}
					else if (staff.Team != null)
					{
						ClubButton.Content = staff.Team.Club.ShortName + ResourceStrings.dod(251887333) + staff.TeamJob;
						ClubButton.Tag = new Club(staff.Team.ClubAddress);
					}
					else
					{
						ClubButton.Content = getString(ResourceStrings.dod(251913848));
						ClubButton.Tag = null;
					}
				}

				NationButton.Content = staff.Nation.Name;
				NationButton.Tag = staff.Nation;
				HomeImage.Source = null;
				LoadNationFlag(staff.Nation.ID);
				HomeImage.Visibility = Visibility.Visible;
				DetailGrid.Visibility = Visibility.Visible;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// An agent never links to a club: colours always come from the nation, and the club button
		/// gets fixed text with a null Tag.
		/// </summary>
		private void ShowAgentDetails(TabItem tab)
		{
			try
			{
				var agent = (Agent)tab.Tag;

				StatusLabel.Content = agent.DisplayedName + ResourceStrings.dod(251873320) + agent.Age + ResourceStrings.dod(251887333) + getString(ResourceStrings.dod(251914147)) + ResourceStrings.dod(251879404);

				ApplyNationKit(agent.Nation);

				NationButton.Content = agent.Nation.Name;
				NationButton.Tag = agent.Nation;
				HomeImage.Source = null;
				LoadNationFlag(agent.Nation.ID);
				HomeImage.Visibility = Visibility.Visible;
				ClubButton.Content = getString(ResourceStrings.dod(251913767));
				ClubButton.Tag = null;

				DetailGrid.Visibility = Visibility.Visible;
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Uses the same contract, then national team, then club team order as ShowStaffDetails.
		/// </summary>
		private void ShowGamerDetails(TabItem tab)
		{
			try
			{
				var gamer = (Gamer)tab.Tag;

				StatusLabel.Content = gamer.DisplayedName + ResourceStrings.dod(251873320) + gamer.Age + ResourceStrings.dod(251887333) + getString(ResourceStrings.dod(251914147)) + ResourceStrings.dod(251879404);

				if (gamer.HasContract)
				{
					ClubButton.Content = gamer.Contract.Club.ShortName;
					ClubButton.Tag = gamer.Contract.Club;
					ApplyClubKit(gamer.Contract.Club);
				}
				else
				{
					ApplyNationKit(gamer.Nation);

					if (gamer.NationalTeam != null)
					{
						ClubButton.Content = gamer.NationalTeam + ResourceStrings.dod(251887333) + gamer.NationalTeamJob;
						ClubButton.Tag = new Nation(gamer.NationalTeam.ClubAddress);
					}
					else if (gamer.Team != null)
					{
						ClubButton.Content = gamer.Team.Club.ShortName + ResourceStrings.dod(251887333) + gamer.TeamJob;
						ClubButton.Tag = new Club(gamer.Team.ClubAddress);
					}
					else
					{
						ClubButton.Content = getString(ResourceStrings.dod(251913848));
						ClubButton.Tag = null;
					}
				}

				NationButton.Content = gamer.Nation.Name;
				NationButton.Tag = gamer.Nation;
				HomeImage.Source = null;
				LoadNationFlag(gamer.Nation.ID);
				HomeImage.Visibility = Visibility.Visible;
				DetailGrid.Visibility = Visibility.Visible;
			}
			catch (Exception)
			{
			}
		}

		private void ShowEmptyState()
		{
			// Resets CurrentMemoryAddress to -1, the same value ShowLeagueDetails sets.
			CurrentMemoryAddress = -1;

			// TryFindResource returns null for a missing key. The background is replaced only when
			// the first brush exists, but the second brush is assigned to the label foreground
			// exactly as found.
			var brush0 = Application.Current.TryFindResource(ResourceStrings.dod(251913953)) as SolidColorBrush;

			var brush1 = Application.Current.TryFindResource(ResourceStrings.dod(251913975)) as SolidColorBrush;

			if (brush0 != null)
			{
				BackgroundCanvas.Background = brush0;
			}

			StatusLabel.Content = ResourceStrings.dod(251858685);
			StatusLabel.Foreground = brush1;
			DetailGrid.Visibility = Visibility.Collapsed;
			ClubBadgeBackground.Visibility = Visibility.Collapsed;
			ClubBadge.Visibility = Visibility.Collapsed;
		}

		private void ShowLeagueDetails(TabItem tab)
		{
			try
			{
				// Only colours and visibility change here. The status text and the buttons'
				// content and Tags keep whatever the previous record left.
				var league = (League)tab.Tag;

				CurrentMemoryAddress = -1;

				DetailGrid.Visibility = Visibility.Collapsed;
				ClubBadgeBackground.Visibility = Visibility.Collapsed;
				ClubBadge.Visibility = Visibility.Collapsed;

				// Freezing each brush makes it read-only, which lets WPF skip change tracking for
				// it. The one frozen foreground brush is then shared by all four text controls.
				var sc = new SolidColorBrush(league.BackgroudColor);

				sc.Freeze();

				BackgroundCanvas.Background = sc;

				var sc1 = new SolidColorBrush(league.ForegroundColor);

				sc1.Freeze();

				ClubButton.Foreground = sc1;
				StatusLabel.Foreground = sc1;
				LeagueLabel.Foreground = sc1;
				NationButton.Foreground = sc1;
			}
			catch (Exception exception)
			{
				LogError(exception);
			}
		}

		private void ShowClubDetails(TabItem tab)
		{
			try
			{
				var club = (Club)tab.Tag;

				StatusLabel.Content = club.Name;

				ApplyClubKit(club);

				NationButton.Content = club.Nation.Name;
				NationButton.Tag = club.Nation;
				HomeImage.Source = null;
				LoadNationFlag(club.Nation.ID);
				HomeImage.Visibility = Visibility.Visible;

				// The league link comes from the first team's league, and only when the club has
				// teams and that league's name is not empty. Otherwise the button and its label
				// are collapsed, not just blanked.
				var teams = club.Teams;

				if (teams != null && teams.Length > 0 && club.Teams[0].League.Name != string.Empty)
				{
					ClubButton.Content = club.Teams[0].League.Name;
					ClubButton.Tag = club.Teams[0].League;
				}
				else
				{
					ClubButton.Visibility = Visibility.Collapsed;
					LeagueLabel.Visibility = Visibility.Collapsed;
					ClubButton.Tag = null;
				}
			}
			catch (Exception exception)
			{
				LogError(exception);
			}
		}

		private void ShowNationDetails(TabItem tab)
		{
			try
			{
				var nation = tab.Tag as Nation;

				StatusLabel.Content = nation.Name;

				new Club(nation.MemoryAddress);

				ApplyNationKit(nation);
				ClubBadge.Visibility = Visibility.Hidden;

				// A nation's NationButton shows its continent with a null Tag. ClubBadge is hidden
				// because ApplyNationKit draws the nation badge only into ClubBadgeBackground.
				NationButton.Content = nation.Continent.Name;
				NationButton.Tag = null;
				HomeImage.Source = null;
				LoadNationFlag(nation.ID);
				HomeImage.Visibility = Visibility.Visible;

				// The league link uses the nation's first team. When there is no team or that
				// league's name is empty, the button falls back to fixed text with no Tag.
				if (nation.Teams != null && nation.Teams.Any() && nation.Teams[0].League.Name != string.Empty)
				{
					ClubButton.Content = nation.Teams[0].League.Name;
					ClubButton.Tag = nation.Teams[0].League;
				}
				else
				{
					ClubButton.Content = ResourceStrings.dod(251913946);
					ClubButton.Tag = null;
				}
			}
			catch (Exception exception)
			{
				LogError(exception);
			}
		}

		/// <summary>
		/// Colours and badge come from two separate searches of the club's kit list. An entry found
		/// by the first search decides the colours. The second search supplies the badge and fills
		/// in colours only when the first found nothing.
		/// </summary>
		private void ApplyClubKit(AbstractClub club)
		{
			try
			{
				KitAndColours kitAndColours = null;
				var flag0 = false;

				try
				{
					// Last with a predicate throws when nothing matches, and ToList throws on a
					// null list; the catch turns both cases into null. When several entries match,
					// the last one wins: with matching entries A then B, B's colours are used.
					kitAndColours = club.KitsAndColours.ToList().Last(IsHomeTextKit);
				}
				catch
				{
					kitAndColours = null;
				}

				var flag = club.KitsAndColours == null || kitAndColours == null;

				if (!flag)
				{
					var sc = new SolidColorBrush(kitAndColours.Background);

					sc.Freeze();

					BackgroundCanvas.Background = sc;

					var sc1 = new SolidColorBrush(kitAndColours.Foreground);

					sc1.Freeze();

					ClubButton.Foreground = sc1;
					StatusLabel.Foreground = sc1;
					LeagueLabel.Foreground = sc1;
					NationButton.Foreground = sc1;

					flag0 = true;
				}

				KitAndColours kitAndColours2 = null;

				// List.Find returns the first shirt entry marked as the home kit, or null. The
				// assignment inside the condition keeps that entry for the badge step.
				flag = club.KitsAndColours == null
					   || club.KitsAndColours.Count <= 0
					   || (kitAndColours2 = club.KitsAndColours.Find(t =>
						   {
							   var num = t.KitType == KitTypes.Shirt;

							   var result = num && t.KitNumber == KitNumber.HomeKit;

							   return result;
						   })) == null;

				if (!flag)
				{
					ClubBadgeBackground.Visibility = Visibility.Visible;
					ClubBadge.Visibility = Visibility.Visible;
					ClubBadge.loadBadge(GetSkinFolder(), kitAndColours2);
					ClubBadgeBackground.loadBadge(GetSkinFolder(), kitAndColours2);

					// The shirt's colours are applied only when the first search found nothing. A
					// club whose list holds only a home shirt is therefore still coloured from
					// that shirt.
					flag = flag0;

					if (!flag)
					{
						var sc1 = new SolidColorBrush(kitAndColours2.Background);

						sc1.Freeze();

						BackgroundCanvas.Background = sc1;

						var sc2 = new SolidColorBrush(kitAndColours2.Foreground);

						sc2.Freeze();

						ClubButton.Foreground = sc2;
						StatusLabel.Foreground = sc2;
						LeagueLabel.Foreground = sc2;
						NationButton.Foreground = sc2;
					}
				}
				else
				{
					// Without a home shirt, only the background badge is hidden; ClubBadge keeps
					// its current visibility.
					ClubBadgeBackground.Visibility = Visibility.Hidden;
				}
			}
			catch (Exception exception)
			{
				LogError(exception);
			}
		}

		/// <summary>
		/// Works like ApplyClubKit, but reads the kit list through a Club built at the nation's
		/// memory address and uses different predicates. It draws only the background badge,
		/// passing the nation ID to loadNationBadge.
		/// </summary>
		private void ApplyNationKit(Nation nation)
		{
			try
			{
				KitAndColours kitAndColours = null;
				var flag0 = false;
				var club = new Club(nation.MemoryAddress);

				try
				{
					kitAndColours = club.KitsAndColours.ToList().Last(IsHomeTextKitColours);
				}
				catch
				{
					kitAndColours = null;
				}

				var flag = club.KitsAndColours == null || kitAndColours == null;

				if (!flag)
				{
					var sc = new SolidColorBrush(kitAndColours.Background);

					sc.Freeze();

					BackgroundCanvas.Background = sc;

					var sc1 = new SolidColorBrush(kitAndColours.Foreground);

					sc1.Freeze();

					ClubButton.Foreground = sc1;
					StatusLabel.Foreground = sc1;
					LeagueLabel.Foreground = sc1;
					NationButton.Foreground = sc1;

					flag0 = true;
				}

				KitAndColours kitAndColours2 = null;

				try
				{
					// The badge entry is the first one accepted by IsHomeTextKitSelected, falling
					// back to the first accepted by IsHomeShirtKit. Any exception in either search
					// is swallowed, and the check after the try decides from kitAndColours2 alone.
					flag = club.KitsAndColours == null
						   || club.KitsAndColours.Count <= 0
						   || (kitAndColours2 = club.KitsAndColours.Find(IsHomeTextKitSelected)) == null;

					if (flag)
					{
						flag = club.KitsAndColours == null
							   || club.KitsAndColours.Count <= 0
							   || (kitAndColours2 = club.KitsAndColours.Find(IsHomeShirtKit)) == null;
					}
				}
				catch
				{
				}

				flag = club.KitsAndColours == null || kitAndColours2 == null;

				// Unlike ApplyClubKit, nothing is hidden when no badge entry is found, so the
				// badge images keep the state the previous record left.
				if (!flag)
				{
					ClubBadgeBackground.Visibility = Visibility.Visible;
					ClubBadgeBackground.loadNationBadge(GetSkinFolder(), nation.ID, kitAndColours2);

					flag = flag0;

					if (!flag)
					{
						var sc2 = new SolidColorBrush(kitAndColours2.Background);

						sc2.Freeze();

						BackgroundCanvas.Background = sc2;

						var sc3 = new SolidColorBrush(kitAndColours2.Foreground);

						sc3.Freeze();

						ClubButton.Foreground = sc3;
						StatusLabel.Foreground = sc3;
						LeagueLabel.Foreground = sc3;
						NationButton.Foreground = sc3;
					}
				}
			}
			catch (Exception exception)
			{
				LogError(exception);
			}
		}

		private void OnNavigationFailed(object sender, System.Windows.Navigation.NavigationEventArgs e)
		{
			try
			{
			}
			catch (Exception exception)
			{
				Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
					new DispatcherOperationCallback(ShowUnavailableAlert), null);

				LogError(exception);
			}
		}
	}
}
