/*
 * Runs the quick search as thirteen BackgroundWorker instances, one for each kind of game object,
 * all started with the same search box text. InitializeWorkers builds the workers and wires each
 * DoWork to an id or name filter over the matching GameDatabase collection. ToggleSearch either
 * starts them all or, when a worker is still busy, asks every worker to cancel. Each DoWork runs
 * off the UI thread, checks its AppConfig.Settings flag, filters with FindAll and passes the found
 * list to ShowSearchResults through the SearchPage dispatcher, so results arrive separately in
 * whatever order the searches finish.
 */
using System;
using System.Collections.Generic;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using ComponentModel = System.ComponentModel;

namespace Dialogs
{
    internal sealed partial class QuickSearchWindow : System.Windows.Window
    {       
        #region Search workers

        /// <summary>
        /// Creates new workers and assigns them to the fields, replacing any worker objects held
        /// before the call, and attaches the handlers to the new instances. Clubs, staff, cities,
        /// officials, agents and media sources use DoWork methods defined with the window; the
        /// other kinds use inline lambdas that all follow the shape of the player lambda.
        /// </summary>
        private void InitializeWorkers()
        {
            // A failure while building the workers is shown and logged by the catch below instead
            // of being thrown to the caller.
            try
            {
                //searches
                TaskWorker02 = new ComponentModel.BackgroundWorker();
                // This must be true before CancelAsync is called, or BackgroundWorker throws
                // InvalidOperationException; every worker here sets it because ToggleSearch may
                // cancel them all.
                TaskWorker02.WorkerSupportsCancellation = true;
                // Club results have their own completion handler, as do player results; every
                // other worker shares OnSearchWorkerCompleted.
                TaskWorker02.RunWorkerCompleted += OnClubSearchCompleted;
                TaskWorker02.DoWork += RunTeamSearch;

                playerWorker = new ComponentModel.BackgroundWorker();
                playerWorker.WorkerSupportsCancellation = true;
                playerWorker.RunWorkerCompleted += OnPlayerSearchCompleted;
                // The lambda runs on a thread-pool thread. The argument's runtime type picks the
                // match: a boxed int such as 42 goes to PlayerIdFilter, and a string such as
                // "Smith" goes to PlayerNameFilter. A null argument or one of any other type
                // matches neither branch, so the worker ends without showing anything.
                playerWorker.DoWork += (sender, e) =>
                {
                    // When the setting is off, the worker returns at once and completes normally,
                    // so no player results appear while the other searches still run.
                    if (!AppConfig.Settings.SearchForPlayers)
                        return;
                    if (e.Argument is int)
                    {
                        // The filter keeps the search value in a field so that its instance method
                        // can serve as the one-argument predicate that FindAll takes.
                        PlayerIdFilter filter = new PlayerIdFilter();
                        filter.id = (int)e.Argument;
                        List<Player> found = GameDatabase.Players.FindAll(filter.MatchesPlayerId);
                        // Dispatcher.Invoke runs ShowSearchResults on the thread that owns
                        // SearchPage and blocks this worker until it returns, because WPF throws
                        // if a worker thread touches its controls directly. The list goes inside
                        // an object array to fill the delegate's single parameter.
                        SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<Player>(ShowSearchResults<Player>), new object[] { found });
                    }
                    else if (e.Argument is string)
                    {
                        PlayerNameFilter filter = new PlayerNameFilter();
                        filter.txt = (string)e.Argument;
                        // FindAll returns a new list, so an empty match still reaches
                        // ShowSearchResults as an empty list rather than as null.
                        List<Player> found = GameDatabase.Players.FindAll(filter.MatchesPlayerName);
                        SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<Player>(ShowSearchResults<Player>), new object[] { found });
                    }
                };

                TaskWorker06 = new ComponentModel.BackgroundWorker();
                TaskWorker06.WorkerSupportsCancellation = true;
                TaskWorker06.RunWorkerCompleted += OnSearchWorkerCompleted;
                TaskWorker06.DoWork += RunStaffSearch;

                TaskWorker01 = new ComponentModel.BackgroundWorker();
                TaskWorker01.WorkerSupportsCancellation = true;
                TaskWorker01.RunWorkerCompleted += OnSearchWorkerCompleted;
                TaskWorker01.DoWork += RunCitySearch;

                TaskWorker03 = new ComponentModel.BackgroundWorker();
                TaskWorker03.WorkerSupportsCancellation = true;
                TaskWorker03.RunWorkerCompleted += OnSearchWorkerCompleted;
                // Nation search follows the player pattern over GameDatabase.Nations and is gated
                // by SearchForNations.
                TaskWorker03.DoWork += (sender, e) =>
                {
                    if (!AppConfig.Settings.SearchForNations)
                        return;
                    if (e.Argument is int)
                    {
                        NationIdFilter filter = new NationIdFilter();
                        filter.id = (int)e.Argument;
                        List<Nation> found = GameDatabase.Nations.FindAll(filter.MatchesNationId);
                        SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<Nation>(ShowSearchResults<Nation>), new object[] { found });
                    }
                    else if (e.Argument is string)
                    {
                        NationNameFilter filter = new NationNameFilter();
                        filter.txt = (string)e.Argument;
                        List<Nation> found = GameDatabase.Nations.FindAll(filter.MatchesNationName);
                        SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<Nation>(ShowSearchResults<Nation>), new object[] { found });
                    }
                };

                TaskWorker04 = new ComponentModel.BackgroundWorker();
                TaskWorker04.WorkerSupportsCancellation = true;
                TaskWorker04.RunWorkerCompleted += OnSearchWorkerCompleted;
                // Competition search follows the same pattern, but its results are League objects
                // taken from GameDatabase.Leagues.
                TaskWorker04.DoWork += (sender, e) =>
                {
                    if (!AppConfig.Settings.SearchForCompetitions)
                        return;
                    if (e.Argument is int)
                    {
                        CompetitionIdFilter filter = new CompetitionIdFilter();
                        filter.id = (int)e.Argument;
                        // The id filter's MatchesLeagueId serves as the predicate, so the results
                        // are typed as League even though the filter classes are named for
                        // competitions.
                        List<League> found = GameDatabase.Leagues.FindAll(filter.MatchesLeagueId);
                        SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<League>(ShowSearchResults<League>), new object[] { found });
                    }
                    else if (e.Argument is string)
                    {
                        CompetitionTextFilter filter = new CompetitionTextFilter();
                        filter.txt = (string)e.Argument;
                        List<League> found = GameDatabase.Leagues.FindAll(filter.MatchesLeagueName);
                        SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<League>(ShowSearchResults<League>), new object[] { found });
                    }
                };

                TaskWorker08 = new ComponentModel.BackgroundWorker();
                TaskWorker08.WorkerSupportsCancellation = true;
                TaskWorker08.RunWorkerCompleted += OnSearchWorkerCompleted;
                // Weather search follows the same pattern over GameDatabase.Weather and is gated
                // by SearchForWeather.
                TaskWorker08.DoWork += (sender, e) =>
                {
                    if (!AppConfig.Settings.SearchForWeather)
                        return;
                    if (e.Argument is int)
                    {
                        WeatherIdFilter filter = new WeatherIdFilter();
                        filter.id = (int)e.Argument;
                        List<Weather> found = GameDatabase.Weather.FindAll(filter.MatchesWeatherId);
                        SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<Weather>(ShowSearchResults<Weather>), new object[] { found });
                    }
                    else if (e.Argument is string)
                    {
                        WeatherNameFilter filter = new WeatherNameFilter();
                        filter.txt = (string)e.Argument;
                        List<Weather> found = GameDatabase.Weather.FindAll(filter.MatchesWeatherName);
                        SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<Weather>(ShowSearchResults<Weather>), new object[] { found });
                    }
                };

                TaskWorker07 = new ComponentModel.BackgroundWorker();
                TaskWorker07.WorkerSupportsCancellation = true;
                TaskWorker07.RunWorkerCompleted += OnSearchWorkerCompleted;
                // Injury search follows the same pattern over GameDatabase.Injuries and is gated
                // by SearchForInjuries.
                TaskWorker07.DoWork += (sender, e) =>
                {
                    if (!AppConfig.Settings.SearchForInjuries)
                        return;
                    if (e.Argument is int)
                    {
                        InjuryIdFilter filter = new InjuryIdFilter();
                        filter.id = (int)e.Argument;
                        List<Injury> found = GameDatabase.Injuries.FindAll(filter.MatchesInjuryId);
                        SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<Injury>(ShowSearchResults<Injury>), new object[] { found });
                    }
                    else if (e.Argument is string)
                    {
                        InjuryNameFilter filter = new InjuryNameFilter();
                        filter.txt = (string)e.Argument;
                        List<Injury> found = GameDatabase.Injuries.FindAll(filter.MatchesInjuryName);
                        SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<Injury>(ShowSearchResults<Injury>), new object[] { found });
                    }
                };

                TaskWorker09 = new ComponentModel.BackgroundWorker();
                TaskWorker09.WorkerSupportsCancellation = true;
                TaskWorker09.RunWorkerCompleted += OnSearchWorkerCompleted;
                TaskWorker09.DoWork += RunOfficialSearch;

                TaskWorker10 = new ComponentModel.BackgroundWorker();
                TaskWorker10.WorkerSupportsCancellation = true;
                TaskWorker10.RunWorkerCompleted += OnSearchWorkerCompleted;
                // Stadium search follows the same pattern over GameDatabase.Stadiums and is gated
                // by SearchForStadiums.
                TaskWorker10.DoWork += (sender, e) =>
                {
                    if (!AppConfig.Settings.SearchForStadiums)
                        return;
                    if (e.Argument is int)
                    {
                        StadiumIdFilter filter = new StadiumIdFilter();
                        filter.id = (int)e.Argument;
                        List<Stadium> found = GameDatabase.Stadiums.FindAll(filter.MatchesStadiumId);
                        SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<Stadium>(ShowSearchResults<Stadium>), new object[] { found });
                    }
                    else if (e.Argument is string)
                    {
                        StadiumNameFilter filter = new StadiumNameFilter();
                        filter.txt = (string)e.Argument;
                        List<Stadium> found = GameDatabase.Stadiums.FindAll(filter.MatchesStadiumName);
                        SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<Stadium>(ShowSearchResults<Stadium>), new object[] { found });
                    }
                };

                TaskWorker11 = new ComponentModel.BackgroundWorker();
                TaskWorker11.WorkerSupportsCancellation = true;
                TaskWorker11.RunWorkerCompleted += OnSearchWorkerCompleted;
                TaskWorker11.DoWork += RunAgentSearch;

                TaskWorker12 = new ComponentModel.BackgroundWorker();
                TaskWorker12.WorkerSupportsCancellation = true;
                TaskWorker12.RunWorkerCompleted += OnSearchWorkerCompleted;
                // Award search follows the same pattern over GameDatabase.Awards and is gated by
                // SearchForAwards.
                TaskWorker12.DoWork += (sender, e) =>
                {
                    if (!AppConfig.Settings.SearchForAwards)
                        return;
                    if (e.Argument is int)
                    {
                        AwardIdFilter filter = new AwardIdFilter();
                        filter.id = (int)e.Argument;
                        List<Award> found = GameDatabase.Awards.FindAll(filter.MatchesAwardId);
                        SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<Award>(ShowSearchResults<Award>), new object[] { found });
                    }
                    else if (e.Argument is string)
                    {
                        AwardNameFilter filter = new AwardNameFilter();
                        filter.txt = (string)e.Argument;
                        List<Award> found = GameDatabase.Awards.FindAll(filter.MatchesAwardName);
                        SearchPage.Dispatcher.Invoke(new DelegateSearchComplete<Award>(ShowSearchResults<Award>), new object[] { found });
                    }
                };

                TaskWorker13 = new ComponentModel.BackgroundWorker();
                TaskWorker13.WorkerSupportsCancellation = true;
                TaskWorker13.RunWorkerCompleted += OnSearchWorkerCompleted;
                TaskWorker13.DoWork += RunMediaSourceSearch;
            }
            catch (Exception ex)
            {
                // BeginInvoke queues the message box on the application dispatcher and returns at
                // once, so LogException runs without waiting for the user to close the box. The
                // callback returns null because DispatcherOperationCallback must return an object.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(
                    System.Windows.Threading.DispatcherPriority.Normal,
                    new System.Windows.Threading.DispatcherOperationCallback(
                        delegate
                        {
                            System.Windows.MessageBox.Show("There may be something wrong with your game - please wait." + Environment.NewLine, "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                            return null;
                        }),
                    null);

                LogException(ex);
            }
        }

        /// <summary>
        /// Works as a start/stop switch for the whole search. If any listed worker is busy, it
        /// requests cancellation on every worker; otherwise it starts every worker with the current
        /// search text.
        /// </summary>
        private void ToggleSearch()
        {
            try
            {
                if (this.TaskWorker02 == null)
                    this.InitializeWorkers();

                if (this.TaskWorker02.IsBusy || 
                    this.playerWorker.IsBusy || 
                    this.TaskWorker06.IsBusy || 
                    this.TaskWorker01.IsBusy ||
                    this.TaskWorker03.IsBusy ||
                    this.TaskWorker04.IsBusy || 
                    this.TaskWorker07.IsBusy || 
                    this.TaskWorker08.IsBusy || 
                    this.TaskWorker09.IsBusy || 
                    this.TaskWorker10.IsBusy ||
                    this.TaskWorker11.IsBusy || 
                    this.TaskWorker12.IsBusy || 
                    this.TaskWorker13.IsBusy)
                {
                    // CancelAsync only sets CancellationPending on each worker and does not
                    // interrupt a running DoWork. Each worker still raises RunWorkerCompleted when
                    // its DoWork returns.
                    this.TaskWorker02.CancelAsync();
                    this.playerWorker.CancelAsync();
                    this.TaskWorker06.CancelAsync();
                    this.TaskWorker01.CancelAsync();
                    this.TaskWorker03.CancelAsync();
                    this.TaskWorker04.CancelAsync();
                    this.TaskWorker08.CancelAsync();
                    this.TaskWorker07.CancelAsync();
                    this.TaskWorker09.CancelAsync();
                    this.TaskWorker10.CancelAsync();
                    this.TaskWorker11.CancelAsync();
                    this.TaskWorker12.CancelAsync();
                    this.TaskWorker13.CancelAsync();
                }
                else
                {
                    // The text box is read on this thread, and each worker receives the string as
                    // its argument. RunWorkerAsync returns at once, so the thirteen searches run
                    // in parallel, and each one shows its own results when it finishes.
                    this.playerWorker.RunWorkerAsync(this.searchTextBox.Text);
                    this.TaskWorker02.RunWorkerAsync(this.searchTextBox.Text);
                    this.TaskWorker06.RunWorkerAsync(this.searchTextBox.Text);
                    this.TaskWorker01.RunWorkerAsync(this.searchTextBox.Text);
                    this.TaskWorker03.RunWorkerAsync(this.searchTextBox.Text);
                    this.TaskWorker04.RunWorkerAsync(this.searchTextBox.Text);
                    this.TaskWorker07.RunWorkerAsync(this.searchTextBox.Text);
                    this.TaskWorker08.RunWorkerAsync(this.searchTextBox.Text);
                    this.TaskWorker09.RunWorkerAsync(this.searchTextBox.Text);
                    this.TaskWorker10.RunWorkerAsync(this.searchTextBox.Text);
                    this.TaskWorker11.RunWorkerAsync(this.searchTextBox.Text);
                    this.TaskWorker12.RunWorkerAsync(this.searchTextBox.Text);
                    this.TaskWorker13.RunWorkerAsync(this.searchTextBox.Text);
                }
            }
            catch(Exception ex)
            {
                // Exceptions from building, checking or starting the workers end here and are
                // shown with their message. Exceptions thrown inside a DoWork do not reach this
                // catch, because BackgroundWorker hands them to RunWorkerCompleted in the Error
                // property instead.
                System.Windows.MessageBox.Show("There seem to be an error - please send to Genie." + ex.Message);
            }
        }

        /// <summary>
        /// Raised after a worker's DoWork ends, whether it found results, returned early because
        /// its setting was off, or threw. Results are shown from DoWork itself through the
        /// dispatcher, not from this event.
        /// </summary>
        private static void OnSearchWorkerCompleted(object sender, ComponentModel.RunWorkerCompletedEventArgs e)
        {
            //did search
        }

        /// <summary>
        /// Completion handler for the player search, attached only to playerWorker.
        /// </summary>
        private static void OnPlayerSearchCompleted(object sender, ComponentModel.RunWorkerCompletedEventArgs e)
        {
            //did search
        }

        /// <summary>
        /// Completion handler for the club search, attached only to TaskWorker02.
        /// </summary>
        private static void OnClubSearchCompleted(object sender, ComponentModel.RunWorkerCompletedEventArgs e)
        {
            //did search
        }
        #endregion

    }
}
