/*
 * Runs the name search across the game's entity types on background threads: searchByName lazily
 * builds thirteen BackgroundWorkers through initWorkers, then either starts every one of them with
 * the search box text or, if any is still running, asks all of them to cancel. Each DoWork handler
 * here first checks its own FMRTESettings switch. It then filters one collection of the shared
 * mainFrm.fmDataContext, by exact ID for an int argument or by case-insensitive substring for a
 * string. The matching list goes to fillSearchList<T> on the searchLoader's dispatcher, so results
 * reach the UI from inside DoWork, one type at a time in whatever order the workers finish, while
 * the completion handlers do nothing.
 */
using FMRTE_Framework.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.ComponentModel;
using Microsoft.Win32;
using Player = FMRTE_Framework.GameObjects.Player;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.Pages;

namespace FMRTE_GUI
{
    internal partial class mainFrm : Window
    {
        /// <summary>
        /// Creates the search workers on the first search; later searches reuse them, so the
        /// IsBusy checks read the workers of the previous search.
        /// </summary>
        private void initWorkers()
        {
            // The media sources worker is assigned last, so a non-null value means the whole set
            // was built; if construction threw partway, this field is still null and the next call
            // rebuilds every worker from the start.
            if (this.workerSearchMediaSources != null)
                return;
            // Each worker gets the same three steps: enable cancellation so CancelAsync in
            // searchByName is allowed, attach a completion handler, and attach the DoWork handler
            // that does the filtering for one entity type.
            try
            {
                // Clubs, players and staff each have their own completion handler; every worker
                // after them shares the staff one.
                this.workerSearchClubs = new BackgroundWorker();
                this.workerSearchClubs.WorkerSupportsCancellation = true;
                this.workerSearchClubs.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchClubs_RunWorkerCompleted);
                this.workerSearchClubs.DoWork += new DoWorkEventHandler(this.workerSearchClubs_DoWork);

                // The players worker is the first one searchByName starts, although it is created
                // second here; creation order only matters for the media sources worker at the
                // end.
                this.workerSearchPlayers = new BackgroundWorker();
                this.workerSearchPlayers.WorkerSupportsCancellation = true;
                this.workerSearchPlayers.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchPlayers_RunWorkerCompleted);
                this.workerSearchPlayers.DoWork += new DoWorkEventHandler(this.workerSearchPlayers_DoWork);

                this.workerSearchStaff = new BackgroundWorker();
                this.workerSearchStaff.WorkerSupportsCancellation = true;
                this.workerSearchStaff.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                this.workerSearchStaff.DoWork += new DoWorkEventHandler(workerSearchStaff_DoWork);

                // From here on every worker reuses workerSearchStaff_RunWorkerCompleted, which is
                // static and empty, so finishing needs no per-type handling; the results were
                // already pushed to the UI during DoWork.
                this.workerSearchCity = new BackgroundWorker();
                this.workerSearchCity.WorkerSupportsCancellation = true;
                this.workerSearchCity.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                this.workerSearchCity.DoWork += new DoWorkEventHandler(this.workerSearchCities_DoWork);

                this.workerSearchNation = new BackgroundWorker();
                // WorkerSupportsCancellation must be true on every worker, because calling
                // CancelAsync on a worker without it throws InvalidOperationException, which
                // searchByName would catch and report as a failed start.
                this.workerSearchNation.WorkerSupportsCancellation = true;
                this.workerSearchNation.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                this.workerSearchNation.DoWork += new DoWorkEventHandler(this.workerSearchNations_DoWork);

                this.workerSearchCompetitions = new BackgroundWorker();
                this.workerSearchCompetitions.WorkerSupportsCancellation = true;
                this.workerSearchCompetitions.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                this.workerSearchCompetitions.DoWork += new DoWorkEventHandler(this.workerSearchCompetitions_DoWork);

                this.workerSearchWeather = new BackgroundWorker();
                this.workerSearchWeather.WorkerSupportsCancellation = true;
                this.workerSearchWeather.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                this.workerSearchWeather.DoWork += new DoWorkEventHandler(this.workerSearchWeather_DoWork);

                this.workerSearchInjuries = new BackgroundWorker();
                this.workerSearchInjuries.WorkerSupportsCancellation = true;
                this.workerSearchInjuries.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                this.workerSearchInjuries.DoWork += new DoWorkEventHandler(this.workerSearchInjuries_DoWork);

                this.workerSearchOfficial = new BackgroundWorker();
                this.workerSearchOfficial.WorkerSupportsCancellation = true;
                this.workerSearchOfficial.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                this.workerSearchOfficial.DoWork += new DoWorkEventHandler(this.workerSearchOfficial_DoWork);

                this.workerSearchStadiums = new BackgroundWorker();
                this.workerSearchStadiums.WorkerSupportsCancellation = true;
                this.workerSearchStadiums.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                this.workerSearchStadiums.DoWork += new DoWorkEventHandler(this.workerSearchStadiums_DoWork);

                this.workerSearchAgents = new BackgroundWorker();
                this.workerSearchAgents.WorkerSupportsCancellation = true;
                this.workerSearchAgents.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                this.workerSearchAgents.DoWork += new DoWorkEventHandler(this.workerSearchAgent_DoWork);

                this.workerSearchAwards = new BackgroundWorker();
                this.workerSearchAwards.WorkerSupportsCancellation = true;
                this.workerSearchAwards.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                this.workerSearchAwards.DoWork += new DoWorkEventHandler(this.workerSearchAwards_DoWork);

                // This worker doubles as the "already initialised" marker checked at the top of
                // the method, so any new worker must be created before this block, not after it.
                this.workerSearchMediaSources = new BackgroundWorker();
                this.workerSearchMediaSources.WorkerSupportsCancellation = true;
                this.workerSearchMediaSources.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSearchStaff_RunWorkerCompleted);
                this.workerSearchMediaSources.DoWork += new DoWorkEventHandler(this.workerSearchMediaSources_DoWork);
            }
            catch (Exception ex)
            {
                // BeginInvoke queues the message box on the application dispatcher and returns at
                // once, so the error log below is written without waiting for the user to close
                // the dialog.
                var res = System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                 (DispatcherOperationCallback)delegate
                 {
                     System.Windows.MessageBox.Show("Cannot initialise the workers", "Search Error", System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
                     return null;
                 }, null);
                // The exception is logged after the dialog is queued; the method then returns
                // normally and searchByName goes on to read the worker fields.
                createErrorLog(ex);
            }
        }

        private void searchByName()
        {
            try
            {
                // Workers exist only after the first search; every later call returns from
                // initWorkers immediately and reuses the same instances.
                this.initWorkers();
                // A new search starts only if all thirteen workers are idle. Because each DoWork
                // blocks on Dispatcher.Invoke until its results are shown, a worker stays busy
                // until its list has been handed to the UI.
                if (!this.workerSearchClubs.IsBusy && !this.workerSearchPlayers.IsBusy && !this.workerSearchStaff.IsBusy && !this.workerSearchCity.IsBusy && !this.workerSearchNation.IsBusy &&
                    !this.workerSearchCompetitions.IsBusy && !this.workerSearchInjuries.IsBusy && !this.workerSearchWeather.IsBusy && !this.workerSearchOfficial.IsBusy &&
                    !this.workerSearchStadiums.IsBusy && !this.workerSearchAgents.IsBusy && !this.workerSearchAwards.IsBusy && !this.workerSearchMediaSources.IsBusy)
                {
                    // The argument is always the search box text, a string, so the DoWork handlers
                    // take their substring branch; their int branch is only reached if something
                    // passes an int ID. An empty box matches every item, since Contains("") is
                    // true for any name.
                    this.workerSearchPlayers.RunWorkerAsync(this.txtSearch.Text);
                    this.workerSearchClubs.RunWorkerAsync(this.txtSearch.Text);
                    this.workerSearchStaff.RunWorkerAsync(this.txtSearch.Text);
                    this.workerSearchCity.RunWorkerAsync(this.txtSearch.Text);
                    this.workerSearchNation.RunWorkerAsync(this.txtSearch.Text);
                    this.workerSearchCompetitions.RunWorkerAsync(this.txtSearch.Text);
                    this.workerSearchInjuries.RunWorkerAsync(this.txtSearch.Text);
                    this.workerSearchWeather.RunWorkerAsync(this.txtSearch.Text);
                    this.workerSearchOfficial.RunWorkerAsync(this.txtSearch.Text);
                    this.workerSearchStadiums.RunWorkerAsync(this.txtSearch.Text);
                    this.workerSearchAgents.RunWorkerAsync(this.txtSearch.Text);
                    this.workerSearchAwards.RunWorkerAsync(this.txtSearch.Text);
                    this.workerSearchMediaSources.RunWorkerAsync(this.txtSearch.Text);
                }
                else
                {
                    // A call made while any worker is busy acts as a stop request: it sets
                    // CancellationPending on all thirteen and starts nothing, so the user has to
                    // search again once they have finished.
                    this.workerSearchClubs.CancelAsync();
                    this.workerSearchPlayers.CancelAsync();
                    this.workerSearchStaff.CancelAsync();
                    this.workerSearchCity.CancelAsync();
                    this.workerSearchNation.CancelAsync();
                    this.workerSearchCompetitions.CancelAsync();
                    this.workerSearchWeather.CancelAsync();
                    this.workerSearchInjuries.CancelAsync();
                    this.workerSearchOfficial.CancelAsync();
                    this.workerSearchStadiums.CancelAsync();
                    this.workerSearchAgents.CancelAsync();
                    this.workerSearchAwards.CancelAsync();
                    this.workerSearchMediaSources.CancelAsync();
                }
            }
            catch (Exception ex)
            {
                // RunWorkerAsync on a worker that is still busy throws InvalidOperationException,
                // which lands here along with any other start-up failure and is shown with its
                // message.
                System.Windows.MessageBox.Show("Could not start search: " + ex.Message);
                return;
            }
        }        

      

        #region WorkerSearchRunWorkerCompleted

        /// <summary>
        /// Shared by ten workers; left empty because each DoWork has already delivered its results
        /// through the dispatcher before completing.
        /// </summary>
        private static void workerSearchStaff_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Empty like the others; the players list is filled from workerSearchPlayers_DoWork, not
        /// from completion.
        /// </summary>
        private static void workerSearchPlayers_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {         
        }

       
        /// <summary>
        /// Empty; club results reach the UI from workerSearchClubs_DoWork.
        /// </summary>
        private static void workerSearchClubs_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        #endregion 

        #region WorkerSearchDoWork

        /// <summary>
        /// Runs on a thread-pool thread. It reads the shared player list and marshals only the
        /// filtered result to the UI thread.
        /// </summary>
        private void workerSearchPlayers_DoWork(object sender, DoWorkEventArgs e)
        {
            // With player search switched off in the settings, the worker ends without calling
            // fillSearchList, so no player rows are added for this search.
            if (FMRTESettings.Config.SearchForPlayers)
            {
                // An int argument means lookup by ID; any argument that is neither int nor string
                // produces no results.
                if (e.Argument is int)
                {
                    int id = (int)e.Argument;
                    // FindAll returns every player whose ID equals the argument, so the list
                    // normally holds zero or one entry, but duplicates would all be kept.
                    List<Player> results = mainFrm.fmDataContext.Players.FindAll(delegate(Player elem) { return elem.ID == id; });
                    // Dispatcher.Invoke is synchronous, so the worker thread waits here until
                    // fillSearchList<Player> has run on the searchLoader's thread.
                    this.searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Player>(this.fillSearchList<Player>), results);
                }
                else if (e.Argument is string)
                {
                    string txt = (string)e.Argument;
                    // Players are matched on DisplayedName, not Name. Both sides are lower-cased,
                    // so "ronaldo" matches "Cristiano Ronaldo" and "RON" matches the same name.
                    // The search text is lowered again for every element.
                    List<Player> results = mainFrm.fmDataContext.Players.FindAll(delegate (Player elem) { return elem.DisplayedName.ToLower().Contains(txt.ToLower()); });
                    this.searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Player>(this.fillSearchList<Player>), results);
                }
            }
        }

        /// <summary>
        /// Same pattern as the player search, filtered over mainFrm.fmDataContext.Clubs and gated
        /// by the SearchForTeams switch.
        /// </summary>
        private void workerSearchClubs_DoWork(object sender, DoWorkEventArgs e)
        {
            if (FMRTESettings.Config.SearchForTeams)
            {
                if (e.Argument is int)
                {
                    int id = (int)e.Argument;
                    List<Club> results = mainFrm.fmDataContext.Clubs.FindAll(delegate(Club elem) { return elem.ID == id; });
                    this.searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Club>(this.fillSearchList<Club>), results);
                }
                else if (e.Argument is string)
                {
                    string txt = (string)e.Argument;
                    // Clubs are matched on Name with a case-insensitive substring test; for
                    // example "united" matches any club name containing "United" anywhere in it.
                    List<Club> results = mainFrm.fmDataContext.Clubs.FindAll(delegate(Club elem) { return elem.Name.ToLower().Contains(txt.ToLower()); });
                    this.searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Club>(this.fillSearchList<Club>), results);
                }
            }
        } 

        /// <summary>
        /// Searches the Cities collection under the SearchForCities switch; the city worker's
        /// completion goes to the shared empty staff handler.
        /// </summary>
        private void workerSearchCities_DoWork(object sender, DoWorkEventArgs e)
        {
            if (FMRTESettings.Config.SearchForCities)
            {
                if (e.Argument is int)
                {
                    int id = (int)e.Argument;
                    List<City> results = mainFrm.fmDataContext.Cities.FindAll(delegate(City elem) { return elem.ID == id; });
                    this.searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<City>(this.fillSearchList<City>), results);
                }
                else if (e.Argument is string)
                {
                    string txt = (string)e.Argument;
                    List<City> results = mainFrm.fmDataContext.Cities.FindAll(delegate(City elem) { return elem.Name.ToLower().Contains(txt.ToLower()); });
                    this.searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<City>(this.fillSearchList<City>), results);
                }
            }
        }

        /// <summary>
        /// Searches the Nations collection by Name or ID under the SearchForNations switch.
        /// </summary>
        private void workerSearchNations_DoWork(object sender, DoWorkEventArgs e)
        {
            if (FMRTESettings.Config.SearchForNations)
            {
                if (e.Argument is int)
                {
                    int id = (int)e.Argument;
                    List<Nation> results = mainFrm.fmDataContext.Nations.FindAll(delegate(Nation elem) { return elem.ID == id; });
                    this.searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Nation>(this.fillSearchList<Nation>), results);
                }
                else if (e.Argument is string)
                {
                    string txt = (string)e.Argument;
                    List<Nation> results = mainFrm.fmDataContext.Nations.FindAll(delegate(Nation elem) { return elem.Name.ToLower().Contains(txt.ToLower()); });
                    this.searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Nation>(this.fillSearchList<Nation>), results);
                }
            }
        }

        /// <summary>
        /// The competitions worker filters the Leagues collection, so search hits for competitions
        /// are League objects passed to fillSearchList&lt;League&gt;.
        /// </summary>
        private void workerSearchCompetitions_DoWork(object sender, DoWorkEventArgs e)
        {
            if (FMRTESettings.Config.SearchForCompetitions)
            {
                if (e.Argument is int)
                {
                    int id = (int)e.Argument;
                    // An exact ID match on a League; an ID that exists only in another collection
                    // yields an empty list here.
                    List<League> results = mainFrm.fmDataContext.Leagues.FindAll(delegate(League elem) { return elem.ID == id; });
                    this.searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<League>(this.fillSearchList<League>), results);
                }
                else if (e.Argument is string)
                {
                    string txt = (string)e.Argument;
                    List<League> results = mainFrm.fmDataContext.Leagues.FindAll(delegate(League elem) { return elem.Name.ToLower().Contains(txt.ToLower()); });
                    this.searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<League>(this.fillSearchList<League>), results);
                }
            }
        }      

        /// <summary>
        /// Searches the Injuries collection by Name or ID, gated by SearchForInjuries.
        /// </summary>
        private void workerSearchInjuries_DoWork(object sender, DoWorkEventArgs e)
        {
            if (FMRTESettings.Config.SearchForInjuries)
            {
                if (e.Argument is int)
                {
                    int id = (int)e.Argument;
                    List<Injury> results = mainFrm.fmDataContext.Injuries.FindAll(delegate(Injury elem) { return elem.ID == id; });
                    this.searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Injury>(this.fillSearchList<Injury>), results);
                }
                else if (e.Argument is string)
                {
                    string txt = (string)e.Argument;
                    List<Injury> results = mainFrm.fmDataContext.Injuries.FindAll(delegate(Injury elem) { return elem.Name.ToLower().Contains(txt.ToLower()); });
                    this.searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Injury>(this.fillSearchList<Injury>), results);
                }
            }
        }

        /// <summary>
        /// Searches the Stadiums collection by Name or ID, gated by SearchForStadiums.
        /// </summary>
        private void workerSearchStadiums_DoWork(object sender, DoWorkEventArgs e)
        {
            if (FMRTESettings.Config.SearchForStadiums)
            {
                if (e.Argument is int)
                {
                    int id = (int)e.Argument;
                    List<Stadium> results = mainFrm.fmDataContext.Stadiums.FindAll(delegate(Stadium elem) { return elem.ID == id; });
                    this.searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Stadium>(this.fillSearchList<Stadium>), results);
                }
                else if (e.Argument is string)
                {
                    string txt = (string)e.Argument;
                    List<Stadium> results = mainFrm.fmDataContext.Stadiums.FindAll(delegate(Stadium elem) { return elem.Name.ToLower().Contains(txt.ToLower()); });
                    this.searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Stadium>(this.fillSearchList<Stadium>), results);
                }
            }
        }

        /// <summary>
        /// Searches the Agents collection under SearchForAgents, started by the workerSearchAgents
        /// worker.
        /// </summary>
        private void workerSearchAgent_DoWork(object sender, DoWorkEventArgs e)
        {
            if (FMRTESettings.Config.SearchForAgents)
            {
                if (e.Argument is int)
                {
                    int id = (int)e.Argument;
                    List<Agent> results = mainFrm.fmDataContext.Agents.FindAll(delegate(Agent elem) { return elem.ID == id; });
                    this.searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Agent>(this.fillSearchList<Agent>), results);
                }
                else if (e.Argument is string)
                {
                    string txt = (string)e.Argument;
                    // Agents, like players and officials, are matched on DisplayedName rather than
                    // Name.
                    List<Agent> results = mainFrm.fmDataContext.Agents.FindAll(delegate(Agent elem) { return elem.DisplayedName.ToLower().Contains(txt.ToLower()); });
                    this.searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Agent>(this.fillSearchList<Agent>), results);
                }
            }
        }

        /// <summary>
        /// Searches the Officials collection under SearchForOfficials, matching on DisplayedName
        /// for text.
        /// </summary>
        private void workerSearchOfficial_DoWork(object sender, DoWorkEventArgs e)
        {
            if (FMRTESettings.Config.SearchForOfficials)
            {
                if (e.Argument is int)
                {
                    int id = (int)e.Argument;
                    List<Official> results = mainFrm.fmDataContext.Officials.FindAll(delegate(Official elem) { return elem.ID == id; });
                    this.searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Official>(this.fillSearchList<Official>), results);
                }
                else if (e.Argument is string)
                {
                    string txt = (string)e.Argument;
                    List<Official> results = mainFrm.fmDataContext.Officials.FindAll(delegate(Official elem) { return elem.DisplayedName.ToLower().Contains(txt.ToLower()); });
                    this.searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Official>(this.fillSearchList<Official>), results);
                }
            }
        }

        /// <summary>
        /// Searches the Weathers collection under SearchForWeather; like every handler here, the
        /// results are handed to the UI before the worker completes.
        /// </summary>
        private void workerSearchWeather_DoWork(object sender, DoWorkEventArgs e)
        {
            if (FMRTESettings.Config.SearchForWeather)
            {
                if (e.Argument is int)
                {
                    int id = (int)e.Argument;
                    // An int argument gives the weather entries with that exact ID; the list is
                    // passed to fillSearchList<Weather> even when it is empty.
                    List<Weather> results = mainFrm.fmDataContext.Weathers.FindAll(delegate(Weather elem) { return elem.ID == id; });
                    this.searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Weather>(this.fillSearchList<Weather>), results);
                }
                else if (e.Argument is string)
                {
                    string txt = (string)e.Argument;
                    List<Weather> results = mainFrm.fmDataContext.Weathers.FindAll(delegate(Weather elem) { return elem.Name.ToLower().Contains(txt.ToLower()); });
                    this.searchLoader.Dispatcher.Invoke(new DelegateSearchComplete<Weather>(this.fillSearchList<Weather>), results);
                }
            }
        }

        #endregion
    }
}
