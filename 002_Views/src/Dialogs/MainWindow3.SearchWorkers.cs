/*
 * Sets up a group of BackgroundWorker instances that look up game records on a pool thread and
 * hand matches to the results page. Each inline DoWork handler reads a per-kind user setting when
 * it runs. If the setting is on, it picks an id filter or a text filter by the runtime type of the
 * argument. It collects matches with List.FindAll and then invokes PublishResults on the results
 * page's dispatcher. Several workers instead attach named search methods, and most share one
 * completion handler. StartSearchWorkers must run before any worker field is started with
 * RunWorkerAsync.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Threading;
using FMRTE_Framework.GameObjects;

namespace Dialogs
{
	internal sealed partial class MainWindow3 : Window, IDialogHost, IAppWindow, IComponentConnector
	{
		/// <summary>
		/// Assigns every worker field in a fixed order; if a constructor or subscription throws
		/// partway, the fields already assigned keep their new workers and the rest keep whatever
		/// they held before.
		/// </summary>
		private void StartSearchWorkers()
		{
			// Only setup is guarded here; an exception thrown later inside a DoWork handler goes
			// to that worker's RunWorkerCompleted through e.Error, not to this catch.
			try
			{
				this.PlayerSearchWorker = new BackgroundWorker();
				// Permits CancelAsync on this worker; without it, calling CancelAsync throws
				// InvalidOperationException.
				this.PlayerSearchWorker.WorkerSupportsCancellation = true;
				// This worker and NationSearchWorker each have their own completion handler; every
				// other worker below uses OnCompetitionSearchCompleted.
				this.PlayerSearchWorker.RunWorkerCompleted += this.OnOfficialSearchCompleted;
				// Despite its name, PlayerSearchWorker searches clubs; this handler runs on a pool
				// thread.
				this.PlayerSearchWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
				{
					// The setting is read each time the worker runs, not at setup, so toggling it
					// affects the next search without rebuilding the worker.
					if (AppContext2.UserSettings.SearchForTeams)
					{
						// The argument's runtime type picks the path. A boxed int 42 goes to the
						// id filter, and the string "42" goes to the text filter. Null or any
						// other type matches neither branch, so nothing is published.
						if (e.Argument is int)
						{
							ClubIdFilter filter = new ClubIdFilter();
							filter.ClubId = (int)e.Argument;
							// FindAll returns a new list and tests every club with the filter's
							// predicate; the list is published even when it is empty.
							List<Club> list = Database.AllClubs.FindAll(new Predicate<Club>(filter.IsClubMatch));
							// Invoke is synchronous, so this pool thread waits until
							// PublishResults has run on the results page's UI thread; the list is
							// never touched from two threads at once.
							this.ResultsPage.Dispatcher.Invoke(new ListCallback<Club>(this.PublishResults<Club>), new object[]
							{
								list
							});
						}
						else if (e.Argument is string)
						{
							// Text path: the filter holds the search text, and its MatchesClubName
							// predicate decides each match.
							ClubNameFilter filter2 = new ClubNameFilter();
							filter2.ClubSearchText = (string)e.Argument;
							List<Club> list2 = Database.AllClubs.FindAll(new Predicate<Club>(filter2.MatchesClubName));
							this.ResultsPage.Dispatcher.Invoke(new ListCallback<Club>(this.PublishResults<Club>), new object[]
							{
								list2
							});
						}
					}
				};
				this.NationSearchWorker = new BackgroundWorker();
				this.NationSearchWorker.WorkerSupportsCancellation = true;
				this.NationSearchWorker.RunWorkerCompleted += this.OnInjurySearchCompleted;
				// NationSearchWorker searches players, using the same int or string dispatch as
				// the club search above.
				this.NationSearchWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
				{
					if (AppContext2.UserSettings.SearchForPlayers)
					{
						if (e.Argument is int)
						{
							PlayerIdFilter filter = new PlayerIdFilter();
							filter.PlayerId = (int)e.Argument;
							List<Player> list = Database.AllPlayers.FindAll(new Predicate<Player>(filter.IsPlayerMatch));
							this.ResultsPage.Dispatcher.Invoke(new ListCallback<Player>(this.PublishResults<Player>), new object[]
							{
								list
							});
						}
						else if (e.Argument is string)
						{
							// Text path for players; the string goes to PlayerSearchText
							// unchanged.
							PlayerNameFilter filter2 = new PlayerNameFilter();
							filter2.PlayerSearchText = (string)e.Argument;
							List<Player> list2 = Database.AllPlayers.FindAll(new Predicate<Player>(filter2.MatchesPlayerName));
							this.ResultsPage.Dispatcher.Invoke(new ListCallback<Player>(this.PublishResults<Player>), new object[]
							{
								list2
							});
						}
					}
				};
				this.OfficialSearchWorker = new BackgroundWorker();
				this.OfficialSearchWorker.WorkerSupportsCancellation = true;
				this.OfficialSearchWorker.RunWorkerCompleted += this.OnCompetitionSearchCompleted;
				// Staff searching is delegated to DoStaffSearch rather than an inline handler.
				this.OfficialSearchWorker.DoWork += this.DoStaffSearch;
				this.ImageLoadWorker = new BackgroundWorker();
				this.ImageLoadWorker.WorkerSupportsCancellation = true;
				this.ImageLoadWorker.RunWorkerCompleted += this.OnCompetitionSearchCompleted;
				// ImageLoadWorker runs DoCitySearch and shares the common completion handler.
				this.ImageLoadWorker.DoWork += this.DoCitySearch;
				this.CompetitionSearchWorker = new BackgroundWorker();
				this.CompetitionSearchWorker.WorkerSupportsCancellation = true;
				this.CompetitionSearchWorker.RunWorkerCompleted += this.OnCompetitionSearchCompleted;
				// CompetitionSearchWorker searches nations, gated by SearchForNations; the id path
				// sets NationLookupId.
				this.CompetitionSearchWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
				{
					if (AppContext2.UserSettings.SearchForNations)
					{
						if (e.Argument is int)
						{
							NationIdFilter filter = new NationIdFilter();
							filter.NationLookupId = (int)e.Argument;
							List<Nation> list = Database.AllNations.FindAll(new Predicate<Nation>(filter.IsNationLookupMatch));
							this.ResultsPage.Dispatcher.Invoke(new ListCallback<Nation>(this.PublishResults<Nation>), new object[]
							{
								list
							});
						}
						else if (e.Argument is string)
						{
							NationNameFilter filter2 = new NationNameFilter();
							filter2.NationSearchText = (string)e.Argument;
							List<Nation> list2 = Database.AllNations.FindAll(new Predicate<Nation>(filter2.MatchesNationName));
							this.ResultsPage.Dispatcher.Invoke(new ListCallback<Nation>(this.PublishResults<Nation>), new object[]
							{
								list2
							});
						}
					}
				};
				this.BadgeWorker = new BackgroundWorker();
				this.BadgeWorker.WorkerSupportsCancellation = true;
				this.BadgeWorker.RunWorkerCompleted += this.OnCompetitionSearchCompleted;
				// BadgeWorker searches the competitions collection as League records, gated by
				// SearchForCompetitions.
				this.BadgeWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
				{
					if (AppContext2.UserSettings.SearchForCompetitions)
					{
						if (e.Argument is int)
						{
							LeagueIdFilter filter = new LeagueIdFilter();
							filter.LeagueId = (int)e.Argument;
							List<League> list = Database.AllCompetitions.FindAll(new Predicate<League>(filter.IsLeagueMatch));
							this.ResultsPage.Dispatcher.Invoke(new ListCallback<League>(this.PublishResults<League>), new object[]
							{
								list
							});
						}
						else if (e.Argument is string)
						{
							LeagueNameFilter filter2 = new LeagueNameFilter();
							filter2.LeagueSearchText = (string)e.Argument;
							List<League> list2 = Database.AllCompetitions.FindAll(new Predicate<League>(filter2.MatchesLeagueName));
							this.ResultsPage.Dispatcher.Invoke(new ListCallback<League>(this.PublishResults<League>), new object[]
							{
								list2
							});
						}
					}
				};
				this.AgentSearchWorker = new BackgroundWorker();
				this.AgentSearchWorker.WorkerSupportsCancellation = true;
				this.AgentSearchWorker.RunWorkerCompleted += this.OnCompetitionSearchCompleted;
				// AgentSearchWorker searches weather records, gated by SearchForWeather.
				this.AgentSearchWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
				{
					if (AppContext2.UserSettings.SearchForWeather)
					{
						if (e.Argument is int)
						{
							WeatherIdFilter filter = new WeatherIdFilter();
							filter.WeatherId = (int)e.Argument;
							List<Weather> list = Database.AllWeathers.FindAll(new Predicate<Weather>(filter.IsWeatherMatch));
							this.ResultsPage.Dispatcher.Invoke(new ListCallback<Weather>(this.PublishResults<Weather>), new object[]
							{
								list
							});
						}
						else if (e.Argument is string)
						{
							WeatherNameFilter filter2 = new WeatherNameFilter();
							// The weather text filter stores its text in SearchText, a differently
							// named property from the other kinds.
							filter2.SearchText = (string)e.Argument;
							List<Weather> list2 = Database.AllWeathers.FindAll(new Predicate<Weather>(filter2.MatchesWeatherName));
							this.ResultsPage.Dispatcher.Invoke(new ListCallback<Weather>(this.PublishResults<Weather>), new object[]
							{
								list2
							});
						}
					}
				};
				this.ExportWorker = new BackgroundWorker();
				this.ExportWorker.WorkerSupportsCancellation = true;
				this.ExportWorker.RunWorkerCompleted += this.OnCompetitionSearchCompleted;
				// ExportWorker searches injuries, gated by SearchForInjuries.
				this.ExportWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
				{
					if (AppContext2.UserSettings.SearchForInjuries)
					{
						if (e.Argument is int)
						{
							InjuryIdFilter filter = new InjuryIdFilter();
							filter.InjuryId = (int)e.Argument;
							List<Injury> list = Database.AllInjuries.FindAll(new Predicate<Injury>(filter.IsInjuryMatch));
							this.ResultsPage.Dispatcher.Invoke(new ListCallback<Injury>(this.PublishResults<Injury>), new object[]
							{
								list
							});
						}
						else if (e.Argument is string)
						{
							InjuryNameFilter filter2 = new InjuryNameFilter();
							filter2.InjurySearchText = (string)e.Argument;
							List<Injury> list2 = Database.AllInjuries.FindAll(new Predicate<Injury>(filter2.MatchesInjuryName));
							this.ResultsPage.Dispatcher.Invoke(new ListCallback<Injury>(this.PublishResults<Injury>), new object[]
							{
								list2
							});
						}
					}
				};
				this.CitySearchWorker = new BackgroundWorker();
				this.CitySearchWorker.WorkerSupportsCancellation = true;
				this.CitySearchWorker.RunWorkerCompleted += this.OnCompetitionSearchCompleted;
				// CitySearchWorker searches officials, gated by SearchForOfficials.
				this.CitySearchWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
				{
					if (AppContext2.UserSettings.SearchForOfficials)
					{
						if (e.Argument is int)
						{
							OfficialIdFilter filter = new OfficialIdFilter();
							filter.OfficialId = (int)e.Argument;
							List<Official> list = Database.AllOfficials.FindAll(new Predicate<Official>(filter.IsOfficialMatch));
							this.ResultsPage.Dispatcher.Invoke(new ListCallback<Official>(this.PublishResults<Official>), new object[]
							{
								list
							});
						}
						else if (e.Argument is string)
						{
							OfficialNameFilter filter2 = new OfficialNameFilter();
							filter2.OfficialSearchText = (string)e.Argument;
							List<Official> list2 = Database.AllOfficials.FindAll(new Predicate<Official>(filter2.MatchesOfficialName));
							this.ResultsPage.Dispatcher.Invoke(new ListCallback<Official>(this.PublishResults<Official>), new object[]
							{
								list2
							});
						}
					}
				};
				this.StaffSearchWorker = new BackgroundWorker();
				this.StaffSearchWorker.WorkerSupportsCancellation = true;
				this.StaffSearchWorker.RunWorkerCompleted += this.OnCompetitionSearchCompleted;
				// StaffSearchWorker runs DoStadiumSearch.
				this.StaffSearchWorker.DoWork += this.DoStadiumSearch;
				this.CacheWorker = new BackgroundWorker();
				this.CacheWorker.WorkerSupportsCancellation = true;
				this.CacheWorker.RunWorkerCompleted += this.OnCompetitionSearchCompleted;
				// CacheWorker runs DoAgentSearch.
				this.CacheWorker.DoWork += this.DoAgentSearch;
				this.IndexWorker = new BackgroundWorker();
				this.IndexWorker.WorkerSupportsCancellation = true;
				this.IndexWorker.RunWorkerCompleted += this.OnCompetitionSearchCompleted;
				// IndexWorker searches awards, gated by SearchForAwards; its predicates are
				// MatchesAwardId and MatchesSearchText.
				this.IndexWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
				{
					if (AppContext2.UserSettings.SearchForAwards)
					{
						if (e.Argument is int)
						{
							AwardIdFilter filter = new AwardIdFilter();
							filter.AwardId = (int)e.Argument;
							List<Award> list = Database.AllAwards.FindAll(new Predicate<Award>(filter.MatchesAwardId));
							this.ResultsPage.Dispatcher.Invoke(new ListCallback<Award>(this.PublishResults<Award>), new object[]
							{
								list
							});
						}
						else if (e.Argument is string)
						{
							AwardNameFilter filter2 = new AwardNameFilter();
							filter2.SearchText = (string)e.Argument;
							List<Award> list2 = Database.AllAwards.FindAll(new Predicate<Award>(filter2.MatchesSearchText));
							this.ResultsPage.Dispatcher.Invoke(new ListCallback<Award>(this.PublishResults<Award>), new object[]
							{
								list2
							});
						}
					}
				};
				this.CleanupWorker = new BackgroundWorker();
				this.CleanupWorker.WorkerSupportsCancellation = true;
				this.CleanupWorker.RunWorkerCompleted += this.OnCompetitionSearchCompleted;
				// CleanupWorker searches media sources, gated by SearchForMediaSources; it is the
				// last worker assigned.
				this.CleanupWorker.DoWork += delegate(object sender, DoWorkEventArgs e)
				{
					if (AppContext2.UserSettings.SearchForMediaSources)
					{
						if (e.Argument is int)
						{
							MediaSourceIdFilter filter = new MediaSourceIdFilter();
							filter.MediaSourceId = (int)e.Argument;
							List<MediaSource> list = Database.AllMediaSources.FindAll(new Predicate<MediaSource>(filter.IsMediaSourceMatch));
							this.ResultsPage.Dispatcher.Invoke(new ListCallback<MediaSource>(this.PublishResults<MediaSource>), new object[]
							{
								list
							});
						}
						else if (e.Argument is string)
						{
							MediaSourceNameFilter filter2 = new MediaSourceNameFilter();
							filter2.MediaSearchText = (string)e.Argument;
							// Text matches for media sources come from MatchesMediaSource, with
							// the text stored in MediaSearchText.
							List<MediaSource> list2 = Database.AllMediaSources.FindAll(new Predicate<MediaSource>(filter2.MatchesMediaSource));
							this.ResultsPage.Dispatcher.Invoke(new ListCallback<MediaSource>(this.PublishResults<MediaSource>), new object[]
							{
								list2
							});
						}
					}
				};
			}
			catch (Exception ex)
			{
				// BeginInvoke queues the dialog on the application's UI dispatcher and returns at
				// once, so the error is logged without waiting for the user to close the box.
				Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new DispatcherOperationCallback(delegate(object state)
				{
					// The message and caption both come from the string table; the box shows a
					// single OK button and the Hand (error) icon.
					MessageBox.Show(StringTable.GetString(251874500), StringTable.GetString(251872125), MessageBoxButton.OK, MessageBoxImage.Hand);
					return null;
				}), null);
				// Logging runs on the calling thread right after the dialog is queued, usually
				// before the dialog appears.
				this.LogError(ex);
			}
		}
	}
}
