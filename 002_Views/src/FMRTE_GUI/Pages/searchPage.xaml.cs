/*
 * Backs a tabbed search-results page. Callers pass in one typed result list at a time through
 * addItem. addItem stores the list in the matching field, sets that tab's header to a localized
 * title plus the row count, rebuilds every tab's grid and hides the tabs with no rows. Columns for
 * players, staff, clubs and nations come from lists in FMRTESettings.Config, seeded with defaults
 * when empty and saved again whenever the user drags a column; the other tabs read a
 * semicolon-separated column list from the resources. Each rebuild also recreates the context
 * menus, whose entries lead to helpers in Common, the subscription manager, shortlists and history
 * saving. Clicking a column header sorts the bound list with Dynamic LINQ string ordering, and the
 * last clicked header and direction are kept in fields shared by every grid.
 */
using FMRTE_Framework.Settings;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Linq.Dynamic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using FMRTE_Framework.ActionsCenter;
using FMRTE_Framework.Converters;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.windows;
using FMRTE_GUI.UserControls;
using FMRTE_Framework.FileIO;
using FMRTE_GUI.Core.Exporters;
using FMRTE_GUI.Core.WPFListView;
using FMRTE_GUI.Pages.NotificationManager;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for searchPage.xaml
    /// </summary>
    internal partial class searchPage 
    {
        /// <summary>
        /// One field per result tab. addItem fills the one that matches its type argument, the
        /// reload methods bind it as their ListView's ItemsSource, and LayoutUpdate collapses a tab
        /// whose list is null or empty. newSearch sets them all back to null.
        /// </summary>
        private List<Agent> agentResult;
        private List<City> cityResult;
        private List<Club> clubsResult;
        private List<Nation> nationResult;
        private List<League> competitionsResult;
        private List<Player> playersResult;
        private List<Staff> staffResult;
        private List<Injury> injuriesResult;
        private List<Weather> weatherResult;
        private List<Official> officialResult;
        private List<Stadium> stadiumResult;
        private List<Award> awardsResult;
        private List<MediaSource> mediaSourcesResult;
        /// <summary>
        /// Kept as fields because createStaffContextMenu builds these two items without a header.
        /// listStaff_ContextMenuOpening later sets their header and visibility for the staff row
        /// selected when the menu opens.
        /// </summary>
        private MenuItem clubJob;
        private MenuItem nationalJob;
        /// <summary>
        /// Direction of the last header-click sort. Together with _lastHeaderClicked it lets a
        /// second click on the same header flip the order. Both header click handlers share it,
        /// whichever grid raised the click.
        /// </summary>
        private ListSortDirection _lastDirection = ListSortDirection.Ascending;

        /// <summary>
        /// Signature for EventOnItemPressed. The pair is copied from the key and value of a
        /// searchListBoxItem index field in lblText2_Click or lblClub_Click.
        /// </summary>
        public delegate void ItemPressedDelegate(KeyValuePair<Int32, Char> item);
        public delegate void NewItemAddedDelegate();

        /// <summary>
        /// Raised by the label click handlers only when a listener is attached; clearEvents
        /// detaches every listener.
        /// </summary>
        public event ItemPressedDelegate EventOnItemPressed;
        /// <summary>
        /// Raised after an addItem call has stored its list and rebuilt the grids, so a listener
        /// already sees the new tabs and counts.
        /// </summary>
        public event NewItemAddedDelegate EventOnItemAdded;

        public searchPage()
        {
            // InitializeComponent must run first: it creates the named elements that newSearch and
            // LayoutUpdate set, such as searchTabs and the tab items.
            this.InitializeComponent();
            EventOnItemPressed = null;
            // With every result null, the LayoutUpdate call that follows collapses all tabs and
            // leaves searchTabs hidden until the first addItem.
            newSearch();
            LayoutUpdate();
            ListViewSorter.SetCustomSorter(listPlayers, new PlayerItemClassSorter());
            // Only these four grids get move handlers because only their column lists live in the
            // settings. The other tabs use fixed resource lists, so a column dragged there is not
            // remembered.
            this.gridClubs.Columns.CollectionChanged += ClubColumns_CollectionChanged;
            this.gridPlayers.Columns.CollectionChanged += PlayerColumns_CollectionChanged;
            this.gridStaff.Columns.CollectionChanged += StaffColumns_CollectionChanged;
            this.gridNation.Columns.CollectionChanged += NationColumns_CollectionChanged;
        }

        #region SortingEvents

        /// <summary>
        /// Saves the order only for Move actions. The Clear and Add calls in reloadClubColumns
        /// raise Reset and Add, so rebuilding the grid does not rewrite the saved order. Example:
        /// dragging the third column to the front passes old index 2 and new index 0 to
        /// Common.sortColumns for SearchClubsColumns, then the config is written.
        /// </summary>
        void ClubColumns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) 
        {
            if(e.Action == NotifyCollectionChangedAction.Move)
            {
                Common.sortColumns(FMRTESettings.Config.SearchClubsColumns, e.OldStartingIndex, e.NewStartingIndex);
                FMRTESettings.Config.Save();
            }
        }

        /// <summary>
        /// Same pattern as the club handler, applied to SearchPlayersColumns.
        /// </summary>
        void PlayerColumns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Move)
            {
                Common.sortColumns(FMRTESettings.Config.SearchPlayersColumns, e.OldStartingIndex, e.NewStartingIndex);
                FMRTESettings.Config.Save();
            }
        }

        /// <summary>
        /// Same pattern, applied to SearchStaffColumns.
        /// </summary>
        void StaffColumns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Move)
            {
                Common.sortColumns(FMRTESettings.Config.SearchStaffColumns, e.OldStartingIndex, e.NewStartingIndex);
                FMRTESettings.Config.Save(); 
            }
        }

        /// <summary>
        /// Same pattern, applied to SearchNationsColumns.
        /// </summary>
        void NationColumns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Move)
            {
                Common.sortColumns(FMRTESettings.Config.SearchNationsColumns, e.OldStartingIndex, e.NewStartingIndex);
                FMRTESettings.Config.Save();
            }
        }

        #endregion

        #region Methods


        /// <summary>
        /// Resets the page for a new caller. It detaches the EventOnItemPressed listeners and drops
        /// the player results; EventOnItemAdded and the other tabs' lists are kept.
        /// </summary>
        public void clearEvents()
        {
            EventOnItemPressed = null;
            playersResult = null;
            // ItemsSource has to be null before Items.Clear, because WPF throws
            // InvalidOperationException when the Items collection is changed while an ItemsSource
            // is in use.
            this.listPlayers.ItemsSource = null;
            this.listPlayers.Items.Clear();
        }

        /// <summary>
        /// Stores one typed result list and refreshes the whole page. The tab is chosen by the
        /// simple name of T: a List&lt;Player&gt; of 25 lands in playersResult, and its header
        /// becomes the TabPlayerTitle text, 25, then the TabResultCount text. A type name that
        /// matches no case stores nothing, yet the grids are still rebuilt and EventOnItemAdded is
        /// still raised. Any exception is shown to the user and written to the error log instead of
        /// propagating.
        /// </summary>
        public void addItem<T>(List<T> result)
        {
            try
            {
                // Matching uses Type.Name, not the full type name, so each case string has to
                // equal the class name exactly, letter case included.
                switch (typeof(T).Name)
                {
                    case "Player":
                        playersResult = result as List<Player>;
                        // A null list throws a NullReferenceException at result.Count, which the
                        // catch below reports.
                        tabPlayers.Header = mainFrm.getString("TabPlayerTitle") + result.Count + mainFrm.getString("TabResultCount");
                        break;
                    case "Club":
                        clubsResult = result as List<Club>;
                        tabClubs.Header = mainFrm.getString("TabClubTitle") + result.Count + mainFrm.getString("TabResultCount");
                        break;
                    case "Staff":
                        staffResult = result as List<Staff>;
                        tabStaff.Header = mainFrm.getString("TabStaffTitle") + result.Count + mainFrm.getString("TabResultCount");
                        break;
                    case "City":
                        cityResult = result as List<City>;
                        tabCities.Header = mainFrm.getString("TabCityTitle") + result.Count + mainFrm.getString("TabResultCount");
                        break;
                    case "Nation":
                        nationResult = result as List<Nation>;
                        tabNations.Header = mainFrm.getString("TabNationTitle") + result.Count + mainFrm.getString("TabResultCount");
                        break;
                    case "League":
                        competitionsResult = result as List<League>;
                        tabCompetitions.Header = mainFrm.getString("TabCompetitionTitle") + result.Count + mainFrm.getString("TabResultCount");
                        break;
                    case "Injury":
                        injuriesResult = result as List<Injury>;
                        tabInjuries.Header = mainFrm.getString("TabInjuryTitle") + result.Count + mainFrm.getString("TabResultCount");
                        break;
                    case "Weather":
                        weatherResult = result as List<Weather>;
                        tabWeather.Header = mainFrm.getString("TabWeatherTitle") + result.Count + mainFrm.getString("TabResultCount");
                        break;
                    case "Official":
                        officialResult = result as List<Official>;
                        tabOfficial.Header = mainFrm.getString("TabOfficialTitle") + result.Count + mainFrm.getString("TabResultCount");
                        break;
                    case "Stadium":
                        stadiumResult = result as List<Stadium>;
                        tabStadiums.Header = mainFrm.getString("TabStadiumTitle") + result.Count + mainFrm.getString("TabResultCount");
                        break;
                    case "Agent":
                        agentResult = result as List<Agent>;
                        tabAgent.Header = mainFrm.getString("TabAgentTitle") + result.Count + mainFrm.getString("TabResultCount");
                        break;
                    case "Award":
                        awardsResult = result as List<Award>;
                        tabAwards.Header = mainFrm.getString("TabAwardTitle") + result.Count + mainFrm.getString("TabResultCount");
                        break;
                    case "MediaSource":
                        mediaSourcesResult = result as List<MediaSource>;
                        tabMediaSources.Header = mainFrm.getString("TabMediaSourceTitle") + result.Count + mainFrm.getString("TabResultCount");
                        break;
                }
                // Rebuilds all thirteen grids, not just the changed one. This also re-reads the
                // column settings and recreates the context menus, so each addItem call picks up
                // the registered commands and shortlists as they are at that moment.
                reloadGrids();
                // Reached only on success; an exception above skips the notification.
                if (EventOnItemAdded != null)
                    EventOnItemAdded();
            }

            catch (Exception e)
            {
                mainFrm.displayErrorMessage(e, e.Message, Properties.Resources.lblNoDebugInfo);
                mainFrm.createErrorLog(e);
            }
        }

        public void addPlayers(List<Player> result)
        {
           
        }


        /// <summary>
        /// Public so callers can rebuild the player grid after changing SearchPlayersColumns. It
        /// recreates the context menu, replaces all columns from the saved list and then binds
        /// playersResult. A missing or empty list is first seeded with eleven default column names.
        /// </summary>
        public void reloadPlayersColumns()
        {
            createPlayersContextMenu();
            this.gridPlayers.Columns.Clear();
            if (FMRTESettings.Config.SearchPlayersColumns == null || FMRTESettings.Config.SearchPlayersColumns.Count == 0)
            {
                // The seeded list replaces the null or empty one and is saved at once, so the
                // defaults are kept even if the user never moves a column.
                FMRTESettings.Config.SearchPlayersColumns = new List<string>();
                FMRTESettings.Config.SearchPlayersColumns.Add("Fullname");
                FMRTESettings.Config.SearchPlayersColumns.Add("Club");
                FMRTESettings.Config.SearchPlayersColumns.Add("Age");
                FMRTESettings.Config.SearchPlayersColumns.Add("CA");
                FMRTESettings.Config.SearchPlayersColumns.Add("Nation");
                FMRTESettings.Config.SearchPlayersColumns.Add("Position");
                FMRTESettings.Config.SearchPlayersColumns.Add("Position2");
                FMRTESettings.Config.SearchPlayersColumns.Add("Wage");
                FMRTESettings.Config.SearchPlayersColumns.Add("PA");
                FMRTESettings.Config.SearchPlayersColumns.Add("BestPosition");
                FMRTESettings.Config.SearchPlayersColumns.Add("StrikersPM");
                FMRTESettings.Config.Save();
            }
            // After the seeding above this check always passes; it only guards the loop.
            if (FMRTESettings.Config.SearchPlayersColumns != null)
            {
                foreach (string item in FMRTESettings.Config.SearchPlayersColumns)
                {
                    // Blank names in the saved list are skipped and produce no column.
                    if (item == null || item == string.Empty)
                        continue;
                    GridViewColumn gvc = new GridViewColumn();
                    // The header is a localized string whose key is built from the column name. A
                    // dotted path has its dots turned into slashes, so Contract.Wage looks up
                    // colContract/WageCol. An underscore name is handled the same way with the
                    // extra true argument. A plain name such as Age looks up colColAgeCol.
                    if (item.Contains('.'))
                        gvc.Header = mainFrm.getString("col" + item.Replace('.', '/') + "Col");
                    else if (item.Contains('_'))
                        gvc.Header = mainFrm.getString("col" + item.Replace('_', '/') + "Col", true);
                    else
                        gvc.Header = mainFrm.getString("colCol" + item + "Col");
                    // Money columns get the sampleCols resource text, the current currency symbol
                    // and a closing parenthesis appended to their header. Their binding keeps
                    // WPF's default mode, unlike the OneTime bindings of the other columns.
                    if (item.Contains("Wage") || item.Contains("Value"))
                    {
                        gvc.Header += Properties.Resources.sampleCols + CurrencyConverter.GetCurrentCurrencySymb(false) + ")";
                        gvc.DisplayMemberBinding = new Binding(item);
                    }
                    else if (item == "Position2")
                    {
                        // Position2 binds to the property whose name is the column name followed
                        // by the lblStartInt resource, not to Position2 itself.
                        Binding b = new Binding((item) + Properties.Resources.lblStartInt);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    else if (item.Equals("Fullname"))
                    {
                        // The name column shows a shared cell template and gets no
                        // DisplayMemberBinding. That is why
                        // GridViewPlayerColumnHeaderClickedHandler recognises it by this same
                        // template when choosing to sort by Fullname.
                        gvc.CellTemplate = Application.Current.TryFindResource("generic_playerName") as DataTemplate;
                    }
                    else
                    {
                        // A OneTime binding reads the value once when the row is generated. The
                        // Explicit trigger only governs target-to-source updates, which a OneTime
                        // binding never makes.
                        Binding b = new Binding(item);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }

                    this.gridPlayers.Columns.Add(gvc);
                }
            }
            // ItemsSource is set after the columns exist; a null playersResult leaves the grid
            // empty.
            this.listPlayers.ItemsSource = playersResult;
        }

        /// <summary>
        /// Builds the staff grid like the player grid, from SearchStaffColumns with five defaults.
        /// It binds staffResult before building the columns and gives money columns OneTime
        /// bindings as well.
        /// </summary>
        private void reloadStaffColumns()
        {
            createStaffContextMenu();
            this.gridStaff.Columns.Clear();
            this.listStaff.ItemsSource = staffResult;
            if (FMRTESettings.Config.SearchStaffColumns == null || FMRTESettings.Config.SearchStaffColumns.Count == 0)
            {
                FMRTESettings.Config.SearchStaffColumns = new List<string>();
                FMRTESettings.Config.SearchStaffColumns.Add("Club");
                FMRTESettings.Config.SearchStaffColumns.Add("Age");
                FMRTESettings.Config.SearchStaffColumns.Add("CA");
                FMRTESettings.Config.SearchStaffColumns.Add("Nation");
                FMRTESettings.Config.SearchStaffColumns.Add("Position2");
                FMRTESettings.Config.Save();
            }
            if (FMRTESettings.Config.SearchStaffColumns != null)
            {
                foreach (string item in FMRTESettings.Config.SearchStaffColumns)
                {
                    if (item == null || item == string.Empty)
                        continue;
                    GridViewColumn gvc = new GridViewColumn();
                    if (item.Contains('.'))
                        gvc.Header = mainFrm.getString("col" + item.Replace('.', '/') + "Col");
                    else
                        if (item.Contains('_'))
                            gvc.Header = mainFrm.getString("col" + item.Replace('_', '/') + "Col", true);
                        else
                            gvc.Header = mainFrm.getString("colCol" + item + "Col");
                    // Separate from the header branch above, so a money column keeps its localized
                    // header and also gains the currency suffix.
                    if (item.Contains("Wage") || item.Contains("Value"))
                        gvc.Header += Properties.Resources.sampleCols + CurrencyConverter.GetCurrentCurrencySymb(false) + ")";
                    if (item == "Position2")
                    {
                        Binding b = new Binding((item) + Properties.Resources.lblStartInt);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    else
                    {
                        Binding b = new Binding(item);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    this.gridStaff.Columns.Add(gvc);
                }
            }
        }

        /// <summary>
        /// Unlike the player, staff, club and nation grids, the city columns come from the fixed
        /// lblCityCols resource. They are never saved to the settings.
        /// </summary>
        private void reloadCityColumns()
        {
            createCitiesContextMenu();
            this.gridCity.Columns.Clear();
            string[] collCityArray = null;
            this.listCity.ItemsSource = cityResult;
            var cityCols = Properties.Resources.lblCityCols;
            // Split keeps empty entries; a trailing semicolon in the resource gives an empty last
            // element, which the loop skips.
            collCityArray = cityCols.Split(new char[] { ';' });
            if (collCityArray != null)
            {
                for (int i = 0; i < collCityArray.Length; i++)
                {
                    string item = collCityArray[i];
                    if (item == null || item == string.Empty)
                        continue;
                    GridViewColumn gvc = new GridViewColumn();
                    // Dotted paths use the generic col…Col key with slashes. Other names use the
                    // colCity prefix, so Name would look up colCityNameCol.
                    if (item.Contains('.'))
                        gvc.Header = mainFrm.getString("col" + item.Replace('.', '/') + "Col");
                    else
                        gvc.Header = mainFrm.getString("colCity" + item + "Col");
                    // The Nation column binds to the property named Nation plus the lblStartInt
                    // resource rather than to Nation itself.
                    if (item == "Nation")
                    {
                        Binding b = new Binding((item) + Properties.Resources.lblStartInt);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    else
                    {
                        Binding b = new Binding(item);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    this.gridCity.Columns.Add(gvc);
                }
            }
        }

        /// <summary>
        /// Competition grid from lblCompetitionCols. Unlike the city grid, this method creates no
        /// context menu for it.
        /// </summary>
        private void reloadCompetitionsColumns()
        {
            this.gridCompetitions.Columns.Clear();
            string[] collCompetitionsArray = null;
            this.listCompetitions.ItemsSource = competitionsResult;
            var competitionCols = Properties.Resources.lblCompetitionCols;
            collCompetitionsArray = competitionCols.Split(new char[] { ';' });
            if (collCompetitionsArray != null)
            {
                for (int i = 0; i < collCompetitionsArray.Length; i++)
                {
                    string item = collCompetitionsArray[i];
                    if (item == null || item == string.Empty)
                        continue;
                    GridViewColumn gvc = new GridViewColumn();
                    if (item.Contains('.'))
                        gvc.Header = mainFrm.getString("col" + item.Replace('.', '/') + "Col");
                    else
                        gvc.Header = mainFrm.getString("colCompetition" + item + "Col");
                    if (item == "Nation")
                    {
                        Binding b = new Binding((item) + Properties.Resources.lblStartInt);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    else
                    {
                        Binding b = new Binding(item);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    this.gridCompetitions.Columns.Add(gvc);
                }
            }

        }

        /// <summary>
        /// Weather grid, built like the competition grid from lblWeatherCols, with header keys
        /// prefixed colWeather.
        /// </summary>
        private void reloadWeatherColumns()
        {
            this.gridWeather.Columns.Clear();
            string[] collWeatherArray = null;
            this.listWeather.ItemsSource = weatherResult;
            var weatherCols = Properties.Resources.lblWeatherCols;
            collWeatherArray = weatherCols.Split(new char[] { ';' });
            if (collWeatherArray != null)
            {
                for (int i = 0; i < collWeatherArray.Length; i++)
                {
                    string item = collWeatherArray[i];
                    if (item == null || item == string.Empty)
                        continue;
                    GridViewColumn gvc = new GridViewColumn();
                    if (item.Contains('.'))
                        gvc.Header = mainFrm.getString("col" + item.Replace('.', '/') + "Col");
                    else
                        gvc.Header = mainFrm.getString("colWeather" + item + "Col");
                    if (item == "Nation")
                    {
                        Binding b = new Binding((item) + Properties.Resources.lblStartInt);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    else
                    {
                        Binding b = new Binding(item);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    this.gridWeather.Columns.Add(gvc);
                }
            }
        }

        /// <summary>
        /// Stadium grid from lblStadiumCols. Three names are compared with resource strings and
        /// mapped to fixed header keys. Every other name becomes colStadium + name + Col, with dots
        /// turned into slashes, and all lookups pass true.
        /// </summary>
        private void reloadStadiumsColumns()
        {
            this.gridStadiums.Columns.Clear();
            string[] collStadiumArray = null;
            this.listStadiums.ItemsSource = stadiumResult;
            var stadiumCols = Properties.Resources.lblStadiumCols;
            collStadiumArray = stadiumCols.Split(new char[] { ';' });
            if (collStadiumArray != null)
            {
                for (int i = 0; i < collStadiumArray.Length; i++)
                {
                    string item = collStadiumArray[i];
                    if (item == null || item == string.Empty)
                        continue;
                    GridViewColumn gvc = new GridViewColumn();
                    // InvariantCultureIgnoreCase means a resource entry that differs only in
                    // letter case still maps to the same header.
                    if (item.Equals(Properties.Resources.textCapacity, StringComparison.InvariantCultureIgnoreCase))
                    {
                        gvc.Header = mainFrm.getString("colMatchCapacityCol", true);
                    }
                    else
                        if (item.Equals(Properties.Resources.textStyle, StringComparison.InvariantCultureIgnoreCase))
                        {
                            gvc.Header = mainFrm.getString("colListStyleCol", true);
                        }
                        else 
                            if (item.Equals(Properties.Resources.TextStatus, StringComparison.InvariantCultureIgnoreCase))
                            {
                                gvc.Header = mainFrm.getString("colStatusCol", true);
                            }
                            else
                                if (item.Contains('.'))
                                    gvc.Header = mainFrm.getString("colStadium" + item.Replace('.', '/') + "Col", true);
                                else
                                    gvc.Header = mainFrm.getString("colStadium" + item + "Col", true);
                    if (item == "Nation")
                    {
                        Binding b = new Binding((item) + Properties.Resources.lblStartInt);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    else
                    {
                        Binding b = new Binding(item);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    this.gridStadiums.Columns.Add(gvc);
                }
            }
        }

        /// <summary>
        /// Agent grid from lblAgentCols. The header is first looked up under a col or colAgent key,
        /// and falls back to a colGenericCol key when that returns an empty string. Two later
        /// overrides replace it: one for the MinimumFeeRelease resource name, one for any name
        /// containing Nation.
        /// </summary>
        private void reloadAgentColumns()
        {
            this.gridAgent.Columns.Clear();
            string[] collAgentArray = null;
            this.listAgent.ItemsSource = agentResult;
            var agentCols = Properties.Resources.lblAgentCols;
            collAgentArray = agentCols.Split(new char[] { ';' });
            if (collAgentArray != null)
            {
                for (int i = 0; i < collAgentArray.Length; i++)
                {
                    string item = collAgentArray[i];
                    if (item == null || item == string.Empty)
                        continue;
                    GridViewColumn gvc = new GridViewColumn();
                    if (item.Contains('.'))
                        gvc.Header = mainFrm.getString("col" + item.Replace('.', '/') + "Col", true);
                    else
                        gvc.Header = mainFrm.getString("colAgent" + item + "Col", true);
                    // Header holds the looked-up string, so this compares it with the empty string
                    // before falling back.
                    if (gvc.Header.Equals(string.Empty))
                        gvc.Header = mainFrm.getString("colGenericCol" + item + "Col");
                    if (item == Properties.Resources.MinimumFeeRelease)
                        gvc.Header = mainFrm.getString("colMinimumFeeReleaseCol");
                    else
                        if (item == "Nation" || (item.Contains("Nation")))
                            gvc.Header = mainFrm.getString("colExpirationDateOfferToMyStaffCol");
                    // Substring tests, so a dotted path that contains Nation or the LastContact
                    // resource also binds to the name plus lblStartInt.
                    if (item == "Nation" || (item.Contains("Nation")) || (item == Properties.Resources.LastContact || (item.Contains(Properties.Resources.LastContact))))
                    {
                        Binding b = new Binding((item) + Properties.Resources.lblStartInt);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    else
                    {
                        Binding b = new Binding(item);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    this.gridAgent.Columns.Add(gvc);
                }
            }
        }

        /// <summary>
        /// Official grid from lblOfficialCols. It uses the same colOfficial lookup, generic
        /// fallback and MinimumFeeRelease override as the agent grid, but only an exact Nation name
        /// gets the lblStartInt binding.
        /// </summary>
        private void reloadOfficialColumns()
        {
            this.gridOfficial.Columns.Clear();
            string[] collOfficialArray = null;
            this.listOfficial.ItemsSource = officialResult;
            var officialCols = Properties.Resources.lblOfficialCols;
            collOfficialArray = officialCols.Split(new char[] { ';' });
            if (collOfficialArray != null)
            {
                for (int i = 0; i < collOfficialArray.Length; i++)
                {
                    string item = collOfficialArray[i];
                    if (item == null || item == string.Empty)
                        continue;
                    GridViewColumn gvc = new GridViewColumn();
                    if (item.Contains('.'))
                        gvc.Header = mainFrm.getString("col" + item.Replace('.', '/') + "Col", true);
                    else
                        gvc.Header = mainFrm.getString("colOfficial" + item + "Col", true);
                    if (gvc.Header.Equals(string.Empty))
                        gvc.Header = mainFrm.getString("colGenericCol" + item + "Col");
                    if (item == Properties.Resources.MinimumFeeRelease)
                        gvc.Header = mainFrm.getString("colMinimumFeeReleaseCol");
                    if (item == "Nation")
                    {
                        Binding b = new Binding((item) + Properties.Resources.lblStartInt);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    else
                    {
                        Binding b = new Binding(item);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    this.gridOfficial.Columns.Add(gvc);
                }
            }
        }

        /// <summary>
        /// Injury grid from lblInjuryCols. A name containing the injuredPlayersTime resource has
        /// that text removed before the header key is built; its binding still uses the full name.
        /// </summary>
        private void reloadInjuriesColumns()
        {
            this.gridInjuries.Columns.Clear();
            string[] collInjuryArray = null;
            this.listInjuries.ItemsSource = injuriesResult;
            var injuryCols = Properties.Resources.lblInjuryCols;
            collInjuryArray = injuryCols.Split(new char[] { ';' });
            if (collInjuryArray != null)
            {
                for (int i = 0; i < collInjuryArray.Length; i++)
                {
                    string item = collInjuryArray[i];
                    if (item == null || item == string.Empty)
                        continue;
                    GridViewColumn gvc = new GridViewColumn();
                    if (item.Contains('.'))
                        gvc.Header = mainFrm.getString("col" + item.Replace('.', '/') + "Col");
                    else
                        if (item.Contains(Properties.Resources.injuredPlayersTime))
                            gvc.Header = mainFrm.getString("colInjury" + item.Replace(Properties.Resources.injuredPlayersTime, string.Empty) + "Col");
                        else
                            gvc.Header = mainFrm.getString("colInjury" + item + "Col");
                    if (item == "Nation")
                    {
                        Binding b = new Binding((item) + Properties.Resources.lblStartInt);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    else
                    {
                        Binding b = new Binding(item);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    this.gridInjuries.Columns.Add(gvc);
                }
            }
        }

        /// <summary>
        /// Nation grid from SearchNationsColumns, seeded with six defaults and saved when the list
        /// is empty. Plain names use the colNation header prefix, and
        /// NationColumns_CollectionChanged keeps the saved order in step with column drags.
        /// </summary>
        private void reloadNationColumns()
        {
            createNationContextMenu();
            this.gridNation.Columns.Clear();
            this.listNation.ItemsSource = nationResult;
            Nation nation = new Nation(1);
            if (FMRTESettings.Config.SearchNationsColumns == null || FMRTESettings.Config.SearchNationsColumns.Count == 0)
            {
                FMRTESettings.Config.SearchNationsColumns = new List<string>();
                FMRTESettings.Config.SearchNationsColumns.Add("Persona");
                FMRTESettings.Config.SearchNationsColumns.Add("Age");
                FMRTESettings.Config.SearchNationsColumns.Add("EnglishName");
                FMRTESettings.Config.SearchNationsColumns.Add("Nationality");
                FMRTESettings.Config.SearchNationsColumns.Add("BloodType");
                FMRTESettings.Config.SearchNationsColumns.Add("NumberOfDaughters");
                FMRTESettings.Config.Save();
            }
            if (FMRTESettings.Config.SearchNationsColumns != null)
            {
                foreach (string item in FMRTESettings.Config.SearchNationsColumns)
                {
                    if (item == null || item == string.Empty)
                        continue;
                    GridViewColumn gvc = new GridViewColumn();
                    if (item.Contains('.'))
                        gvc.Header = mainFrm.getString("col" + item.Replace('.', '/') + "Col");
                    else
                        gvc.Header = mainFrm.getString("colNation" + item + "Col");
                    // Only a column named exactly Nation uses the lblStartInt suffix; none of the
                    // defaults match, so they bind their own names.
                    if (item == "Nation")
                    {
                        Binding b = new Binding((item) + Properties.Resources.lblStartInt);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    else
                    {
                        Binding b = new Binding(item);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    this.gridNation.Columns.Add(gvc);
                }
            }

        }

        /// <summary>
        /// Club grid from SearchClubsColumns, seeded with five defaults. Names may be nested paths
        /// such as Manager.Age, which bind through the club to a property of its manager.
        /// testHeader is the name with the managerPrefix resource removed; it is used only for
        /// header keys and the Position2 path.
        /// </summary>
        private void reloadClubColumns()
        {
            createClubContextMenu();
            this.gridClubs.Columns.Clear();
            this.listClubs.ItemsSource = clubsResult;
            if (FMRTESettings.Config.SearchClubsColumns == null || FMRTESettings.Config.SearchClubsColumns.Count == 0)
            {
                FMRTESettings.Config.SearchClubsColumns = new List<string>();
                FMRTESettings.Config.SearchClubsColumns.Add("Club");
                FMRTESettings.Config.SearchClubsColumns.Add("Nation");
                FMRTESettings.Config.SearchClubsColumns.Add("Manager.DisplayedName");
                FMRTESettings.Config.SearchClubsColumns.Add("Manager.Age");
                FMRTESettings.Config.SearchClubsColumns.Add("Manager.Wage");
                FMRTESettings.Config.Save();
            }
            if (FMRTESettings.Config.SearchClubsColumns != null)
            {
                foreach (string item in FMRTESettings.Config.SearchClubsColumns)
                {
                    if (item == null || item == string.Empty)
                        continue;
                    string testHeader = item;
                    if (item.Contains(Properties.Resources.managerPrefix))
                        testHeader = item.Replace(Properties.Resources.managerPrefix, string.Empty);
                    GridViewColumn gvc = new GridViewColumn();
                    // The first matching rule picks the key. A dotted name starting with the
                    // fullnamePartial resource has that text replaced by managerSufix. Other
                    // dotted names turn dots into slashes, and underscore names turn underscores
                    // into slashes. Plain names use colClub + name + Col.
                    if (item.Contains('.') && item.StartsWith(Properties.Resources.fullnamePartial))
                        gvc.Header = mainFrm.getString("col" + testHeader.Replace(Properties.Resources.fullnamePartial, Properties.Resources.managerSufix) + "Col", true);
                    else if (item.Contains('.'))
                        gvc.Header = mainFrm.getString("col" + testHeader.Replace('.', '/') + "Col", true);
                    else
                        if (item.Contains('_'))
                            gvc.Header = mainFrm.getString("col" + testHeader.Replace('_', '/') + "Col", true);
                        else
                            gvc.Header = mainFrm.getString("colClub" + testHeader + "Col", true);
                    // Second attempt, under a colCoachCol key, for headers the first lookup left
                    // empty.
                    if (gvc.Header.Equals(string.Empty))
                        gvc.Header = mainFrm.getString("colCoachCol" + testHeader + "Col", true);
                    // The manager display-name column always gets the colClubCol string, whatever
                    // the lookups above returned.
                    if (item.Equals("Manager.DisplayedName", StringComparison.InvariantCultureIgnoreCase))
                        gvc.Header = mainFrm.getString("colClubCol", true);
                    // Last resort: the key text itself becomes the header, colManager followed by
                    // testHeader, so the title is never blank.
                    if (gvc.Header.Equals(string.Empty))
                        gvc.Header = ("colManager" + testHeader);
                    // Besides the Wage and Value substrings, a name containing the col_Value
                    // resource also gets the currency suffix.
                    if (item.Contains("Wage") || item.Contains("Value") || item.Contains(Properties.Resources.col_Value))
                        gvc.Header += Properties.Resources.sampleCols + CurrencyConverter.GetCurrentCurrencySymb(false) + ")";
                    if (item == "Position2")
                    {
                        // Position2 binds through testHeader. Every other column binds through the
                        // unchanged name, so nested paths such as Manager.Wage still resolve
                        // against the club.
                        Binding b = new Binding((testHeader) + Properties.Resources.lblStartInt);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    else
                    {
                        Binding b = new Binding(item);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    this.gridClubs.Columns.Add(gvc);
                }
            }
        }

        /// <summary>
        /// Award grid from lblAwardCols, with the generic context menu and colAward header keys.
        /// </summary>
        private void reloadAwardsColumns()
        {
            createGenericContextMenu(listAwards);
            this.gridAwards.Columns.Clear();
            string[] collAwardArray = null;
            this.listAwards.ItemsSource = awardsResult;
            var awardCols = Properties.Resources.lblAwardCols;
            collAwardArray = awardCols.Split(new char[] { ';' });
            if (collAwardArray != null)
            {
                for (int i = 0; i < collAwardArray.Length; i++)
                {
                    string item = collAwardArray[i];
                    if (item == null || item == string.Empty)
                        continue;
                    GridViewColumn gvc = new GridViewColumn();
                    if (item.Contains('.'))
                        gvc.Header = mainFrm.getString("col" + item.Replace('.', '/') + "Col");
                    else
                        gvc.Header = mainFrm.getString("colAward" + item + "Col");
                    if (item == "Nation")
                    {
                        Binding b = new Binding((item) + Properties.Resources.lblStartInt);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    else
                    {
                        Binding b = new Binding(item);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    this.gridAwards.Columns.Add(gvc);
                }
            }
        }

        /// <summary>
        /// Media-source grid from lblMediaSourceCols. A header that comes back empty falls back to
        /// mainFrm.getAnyMatchingString on the bare name. Nation, City and the Position resource
        /// name bind with the lblStartInt suffix.
        /// </summary>
        private void reloadMediaSourcesColumns()
        {
            createGenericContextMenu(listMediaSources);
            this.gridMediaSources.Columns.Clear();
            string[] collMediaSourceArray = null;
            this.listMediaSources.ItemsSource = mediaSourcesResult;
            var mediaSourceCols = Properties.Resources.lblMediaSourceCols;
            collMediaSourceArray = mediaSourceCols.Split(new char[] { ';' });
            if (collMediaSourceArray != null)
            {
                for (int i = 0; i < collMediaSourceArray.Length; i++)
                {
                    string item = collMediaSourceArray[i];
                    if (item == null || item == string.Empty)
                        continue;
                    GridViewColumn gvc = new GridViewColumn();
                    if (item.Contains('.'))
                        gvc.Header = mainFrm.getString("col" + item.Replace('.', '/') + "Col", true);
                    else
                        gvc.Header = mainFrm.getString("colMediaSource" + item + "Col", true);
                    if (gvc.Header.Equals(string.Empty))
                        gvc.Header = mainFrm.getAnyMatchingString(item);
                    if (item == "Nation" || item == "City" || item == Properties.Resources.Position)
                    {
                        Binding b = new Binding((item) + Properties.Resources.lblStartInt);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    else
                    {
                        Binding b = new Binding(item);
                        b.Mode = BindingMode.OneTime;
                        b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
                        gvc.DisplayMemberBinding = b;
                    }
                    this.gridMediaSources.Columns.Add(gvc);
                }
            }

        }

        /// <summary>
        /// Rebuilds every tab in a fixed order, then recomputes tab visibility. LayoutUpdate runs
        /// last so the tab it selects already has its columns and rows.
        /// </summary>
        private void reloadGrids()
        {
            reloadPlayersColumns();
            reloadStaffColumns();
            reloadClubColumns();
            reloadCityColumns();
            reloadNationColumns();
            reloadCompetitionsColumns();
            reloadInjuriesColumns();
            reloadWeatherColumns();
            reloadOfficialColumns();
            reloadStadiumsColumns();
            reloadAgentColumns();
            reloadAwardsColumns();
            reloadMediaSourcesColumns();
            LayoutUpdate();
        }

        #endregion

        #region Routines

        /// <summary>
        /// Forgets all results and hides the tab control. The grids keep their old ItemsSource and
        /// the tabs their visibility until the next addItem runs reloadGrids and LayoutUpdate.
        /// </summary>
        public void newSearch()
        {
            // Hidden rather than collapsed, so the tab control keeps its space in the layout while
            // empty.
            searchTabs.Visibility = Visibility.Hidden;
            playersResult = null;
            staffResult = null;
            clubsResult = null;
            cityResult = null;
            nationResult = null;
            competitionsResult = null;
            injuriesResult = null;
            weatherResult = null;
            officialResult = null;
            stadiumResult = null;
            agentResult = null;
            awardsResult = null;
            mediaSourcesResult = null;

        }

        /// <summary>
        /// Shows a tab only when its result list has at least one row. Tabs with a null or empty
        /// list are collapsed and take no space in the tab strip.
        /// </summary>
        private void LayoutUpdate()
        {
            if (playersResult == null || playersResult.Count == 0)
            {
                tabPlayers.Visibility = Visibility.Collapsed;
            }
            else
            {
                tabPlayers.Visibility = Visibility.Visible;

            }

            if (clubsResult == null || clubsResult.Count == 0)
            {
                tabClubs.Visibility = Visibility.Collapsed;
            }
            else
            {
                tabClubs.Visibility = Visibility.Visible;
            }
            if (staffResult == null || staffResult.Count == 0)
            {
                tabStaff.Visibility = Visibility.Collapsed;
            }
            else
            {
                tabStaff.Visibility = Visibility.Visible;
            }
            if (cityResult == null || cityResult.Count == 0)
            {
                tabCities.Visibility = Visibility.Collapsed;
            }
            else
            {
                tabCities.Visibility = Visibility.Visible;
            }
            if (nationResult == null || nationResult.Count == 0)
            {
                tabNations.Visibility = Visibility.Collapsed;
            }
            else
            {
                tabNations.Visibility = Visibility.Visible;
            }
            if (competitionsResult == null || competitionsResult.Count == 0)
            {
                tabCompetitions.Visibility = Visibility.Collapsed;
            }
            else
            {
                tabCompetitions.Visibility = Visibility.Visible;
            }
            if (injuriesResult == null || injuriesResult.Count == 0)
            {
                tabInjuries.Visibility = Visibility.Collapsed;
            }
            else
            {
                tabInjuries.Visibility = Visibility.Visible;
            }
            if (weatherResult == null || weatherResult.Count == 0)
            {
                tabWeather.Visibility = Visibility.Collapsed;
            }
            else
            {
                tabWeather.Visibility = Visibility.Visible;
            }
            if (officialResult == null || officialResult.Count == 0)
            {
                tabOfficial.Visibility = Visibility.Collapsed;
            }
            else
            {
                tabOfficial.Visibility = Visibility.Visible;
            }
            if (stadiumResult == null || stadiumResult.Count == 0)
            {
                tabStadiums.Visibility = Visibility.Collapsed;
            }
            else
            {
                tabStadiums.Visibility = Visibility.Visible;
            }
            if (agentResult == null || agentResult.Count == 0)
            {
                tabAgent.Visibility = Visibility.Collapsed;
            }
            else
            {
                tabAgent.Visibility = Visibility.Visible;
            }
            if (awardsResult == null || awardsResult.Count == 0)
            {
                tabAwards.Visibility = Visibility.Collapsed;
            }
            else
            {
                tabAwards.Visibility = Visibility.Visible;
            }
            if (mediaSourcesResult == null || mediaSourcesResult.Count == 0)
            {
                tabMediaSources.Visibility = Visibility.Collapsed;
            }
            else
            {
                tabMediaSources.Visibility = Visibility.Visible;
            }

            // The tab control stays hidden unless some tab is visible. The first visible tab in
            // searchTabs.Items order is selected; with only clubs and cities filled, whichever of
            // those two comes first in Items is shown.
            searchTabs.Visibility = Visibility.Hidden;

            foreach (TabItem item in searchTabs.Items)
            {
                if (item.Visibility == Visibility.Visible)
                {
                    searchTabs.SelectedItem = item;
                    searchTabs.Visibility = Visibility.Visible;
                    break;
                }
            }
        }

        #endregion
        #region Events

        private void button1_Click(object sender, RoutedEventArgs e)
        {

        }

        

        private void listPlayers_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
          
        }

        /// <summary>
        /// Opens the selected row of the ListView that raised the event in a new tab of the main
        /// window, passing false to genericAddTabItem. Nothing happens when no row is selected or
        /// the main window is not a mainFrm.
        /// </summary>
        private void listPlayers_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Style rowStyle = Application.Current.TryFindResource("listRow") as Style;
            if ((Application.Current.MainWindow is mainFrm) && ((ListView)sender).SelectedItem != null)
            {
                ((mainFrm)Application.Current.MainWindow).genericAddTabItem(((ListView)sender).SelectedItem, false);
            }
        }

        /// <summary>
        /// The clicked button sits in a Grid whose parent is a searchListBoxItem; the casts depend
        /// on that layout. The item's indexLblName key and value are forwarded as a pair to
        /// EventOnItemPressed listeners.
        /// </summary>
        private void lblText2_Click(object sender, RoutedEventArgs e)
        {
            searchListBoxItem item = (searchListBoxItem)(((Button)sender).Parent as Grid).Parent;

            if (EventOnItemPressed != null)
                EventOnItemPressed(new KeyValuePair<Int32, Char>(item.indexLblName.Key, item.indexLblName.Value));
        }

        /// <summary>
        /// Same as lblText2_Click, but forwards the indexLblClub pair.
        /// </summary>
        private void lblClub_Click(object sender, RoutedEventArgs e)
        {
            searchListBoxItem item = (searchListBoxItem)(((Button)sender).Parent as Grid).Parent;

            if (EventOnItemPressed != null)
                EventOnItemPressed(new KeyValuePair<Int32, Char>(item.indexLblClub.Key, item.indexLblClub.Value));
        }

        /// <summary>
        /// Replaces the club list's context menu with a new one on each rebuild, so items never
        /// pile up. Commands registered for clubs go under one submenu, with a child per category
        /// and a grandchild per command. Each command name is stored in Tag for the click handler.
        /// With no club commands registered, the list gets an empty context menu.
        /// </summary>
        private void createClubContextMenu()
        {
            this.listClubs.ContextMenu = null;
            this.listClubs.ContextMenu = new ContextMenu();

            Dictionary<string, List<string>> actions = ActionManager.listRegisteredCommandsWithCategory(DestinationType.Club);
            if (actions.Count > 0)
            {
                var item = new MenuItem();
                item.Header = mainFrm.getString("subMenuquery");
                foreach (string category in actions.Keys)
                {
                    List<string> values;
                    // TryGetValue always finds the category because it comes from the same
                    // dictionary's keys; the call only fetches that category's command names.
                    if (actions.TryGetValue(category, out values)){
                        var subitem = new MenuItem();
                        subitem.Header = category;

                        foreach (string value in values) { 
                            var subValueitem = new MenuItem();
                            // Each entry reads as the MenuPlayerApply text followed by the command
                            // name; the club, city, nation, staff and generic menus all use this
                            // prefix.
                            subValueitem.Header = mainFrm.getString("MenuPlayerApply") + value;
                            subValueitem.Tag = value;
                            subValueitem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuClubApplyCommand));
                            subitem.Items.Add(subValueitem);
                      }

                        item.Items.Add(subitem);
                    }
                }
                this.listClubs.ContextMenu.Items.Add(item);
            }
        }

        /// <summary>
        /// City version of the club menu; its entries run MenuCityApplyCommand on listCity.
        /// </summary>
        private void createCitiesContextMenu()
        {
            this.listCity.ContextMenu = null;
            this.listCity.ContextMenu = new ContextMenu();

            Dictionary<string, List<string>> actions = ActionManager.listRegisteredCommandsWithCategory(DestinationType.City);
            if (actions.Count > 0)
            {
                var item = new MenuItem();
                item.Header = mainFrm.getString("subMenuquery");
                foreach (string category in actions.Keys)
                {
                    List<string> values;
                    if (actions.TryGetValue(category, out values))
                    {
                        var subitem = new MenuItem();
                        subitem.Header = category;

                        foreach (string value in values)
                        {
                            var subValueitem = new MenuItem();
                            subValueitem.Header = mainFrm.getString("MenuPlayerApply") + value;
                            subValueitem.Tag = value;
                            subValueitem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCityApplyCommand));
                            subitem.Items.Add(subValueitem);
                        }

                        item.Items.Add(subitem);
                    }
                }
                this.listCity.ContextMenu.Items.Add(item);
            }
        }

        /// <summary>
        /// Nation version of the club menu; its entries run MenuNationApplyCommand on listNation.
        /// </summary>
        private void createNationContextMenu()
        {
            this.listNation.ContextMenu = null;
            this.listNation.ContextMenu = new ContextMenu();

            Dictionary<string, List<string>> actions = ActionManager.listRegisteredCommandsWithCategory(DestinationType.Nation);
            if (actions.Count > 0)
            {
                var item = new MenuItem();
                item.Header = mainFrm.getString("subMenuquery");
                foreach (string category in actions.Keys)
                {
                    List<string> values;
                    if (actions.TryGetValue(category, out values))
                    {
                        var subitem = new MenuItem();
                        subitem.Header = category;

                        foreach (string value in values)
                        {
                            var subValueitem = new MenuItem();
                            subValueitem.Header = mainFrm.getString("MenuPlayerApply") + value;
                            subValueitem.Tag = value;
                            subValueitem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuNationApplyCommand));
                            subitem.Items.Add(subValueitem);
                        }

                        item.Items.Add(subitem);
                    }
                }
                this.listNation.ContextMenu.Items.Add(item);
            }
        }

        /// <summary>
        /// Used for the award and media-source lists. It offers the commands registered for
        /// DestinationType.City, the same set the city list shows.
        /// </summary>
        private void createGenericContextMenu(ListView list)
        {
            list.ContextMenu = null;
            list.ContextMenu = new ContextMenu();

            Dictionary<string, List<string>> actions = ActionManager.listRegisteredCommandsWithCategory(DestinationType.City);
            if (actions.Count > 0)
            {
                var item = new MenuItem();
                item.Header = mainFrm.getString("subMenuquery");
                foreach (string category in actions.Keys)
                {
                    List<string> values;
                    if (actions.TryGetValue(category, out values))
                    {
                        var subitem = new MenuItem();
                        subitem.Header = category;

                        foreach (string value in values)
                        {
                            var subValueitem = new MenuItem();
                            subValueitem.Header = mainFrm.getString("MenuPlayerApply") + value;
                            subValueitem.Tag = value;
                            // The command applies to the selection of this list, not to the city list's.
                            subValueitem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler((s, args) => Common.MenuCityApplyCommand(list, args)));
                            subitem.Items.Add(subValueitem);
                        }

                        item.Items.Add(subitem);
                    }
                }
                list.ContextMenu.Items.Add(item);
            }
        }

        /// <summary>
        /// Builds the player menu from scratch: copy name, copy ID, save a history point, add to a
        /// new shortlist, add to an existing one. Then one entry per named shortlist, if any
        /// shortlist files are configured. Then, if player commands are registered, a submenu of
        /// four notification subscriptions and the command submenu.
        /// </summary>
        private void createPlayersContextMenu()
        {
            this.listPlayers.ContextMenu = null;
            this.listPlayers.ContextMenu = new ContextMenu();

            var item = new MenuItem();
            item.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyName_Click));
            item.Header = mainFrm.getString("MenuPlayerCopyName");
            this.listPlayers.ContextMenu.Items.Add(item);
            this.listPlayers.ContextMenu.Items.Add(new Separator());

            item = new MenuItem();
            item.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyID_Click));
            item.Header = mainFrm.getString("MenuPlayerCopyUID", Properties.Resources.idStaffColCol);
            this.listPlayers.ContextMenu.Items.Add(item);
            this.listPlayers.ContextMenu.Items.Add(new Separator());

            item = new MenuItem();
            item.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuNewHistoryPoint_Click));
            item.Header = mainFrm.getString("MenuCreateNewHistory");
            this.listPlayers.ContextMenu.Items.Add(item);

            this.listPlayers.ContextMenu.Items.Add(new Separator());
            item = new MenuItem();
            item.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToNewShortlist_Click));
            item.Header = mainFrm.getString("MenuAddToNewShortlist_Click");
            this.listPlayers.ContextMenu.Items.Add(item);

            item = new MenuItem();
            item.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToExistingShortlist_Click));
            item.Header = mainFrm.getString("MenuAddToExistingShortlist_Click");
            this.listPlayers.ContextMenu.Items.Add(item);


            // Each shortlist file is opened to read its name. A file whose name comes back empty
            // gets no entry, and each entry keeps its file path in Tag for
            // MenuPlayerAddToShortList.
            if (FMRTESettings.Config.Shortlists != null && FMRTESettings.Config.Shortlists.Count > 0)
            {
                item = new MenuItem();
                item.Header = mainFrm.getString("MenuPlayerAddToShortList");
                // The separator and the parent item are added even if every file is skipped, which
                // leaves the parent without children.
                this.listPlayers.ContextMenu.Items.Add(new Separator());
                string player_name;
                foreach (string file in FMRTESettings.Config.Shortlists)
                {
                    string fileToLook = file;
                    string shortlistName = shortlists.readShortlistName(fileToLook);
                    player_name = shortlistName;
                    if (player_name == string.Empty)
                        continue;
                    var subitem = new MenuItem();
                    subitem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerAddToShortList));
                    subitem.Header = mainFrm.getString("MenuShortListManager") + " " + player_name;
                    subitem.Tag = fileToLook;
                    item.Items.Add(subitem);
                }
                this.listPlayers.ContextMenu.Items.Add(item);
            }

            // The subscription entries are built inside this block, so they appear only when at
            // least one command is registered for players.
            Dictionary<string, List<string> > actions = ActionManager.listRegisteredCommandsWithCategory(DestinationType.Player);
            if (actions.Count > 0)
            {
                item = new MenuItem();
                item.Header = mainFrm.getString("subMenuquery");
                foreach (string category in actions.Keys)
                {
                    List<string> values;
                    if (actions.TryGetValue(category, out values)){
                        var subitem = new MenuItem();
                        subitem.Header = category;

                        foreach (string value in values) { 
                            var subValueitem = new MenuItem();
                            subValueitem.Header = mainFrm.getString("MenuPlayerApply") + value;
                            subValueitem.Tag = value;
                            subValueitem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerApplyCommand));
                            subitem.Items.Add(subValueitem);
                      }

                        item.Items.Add(subitem);
                    }
                }

                // Menu order at the end: the uncategorized subscriptions, a separator, then the
                // command submenu.
                var subUncItem = new MenuItem();
                subUncItem.Header = mainFrm.getString("MenuUncategorized");
                var subUncValueitem = new MenuItem();

                subUncValueitem = new MenuItem();
                subUncValueitem.Header = mainFrm.getString("MenuPlayerAddSubscription_ContractEnds");
                subUncValueitem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddPlayerSubscription_ContractEnds));
                subUncItem.Items.Add(subUncValueitem);

                subUncValueitem = new MenuItem();
                subUncValueitem.Header = mainFrm.getString("MenuPlayerAddSubscription_NewClubsInterested");
                subUncValueitem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddPlayerSubscription_NewClubsInterested));
                subUncItem.Items.Add(subUncValueitem);

                subUncValueitem = new MenuItem();
                subUncValueitem.Header = mainFrm.getString("MenuPlayerSubscription_IsUnhappy");
                subUncValueitem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddPlayerSubscription_IsUnhappy));
                subUncItem.Items.Add(subUncValueitem);

                subUncValueitem = new MenuItem();
                subUncValueitem.Header = mainFrm.getString("MenuPlayerSubscription_ReachesPA");
                subUncValueitem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuAddPlayerSubscription_ReachesPA));
                subUncItem.Items.Add(subUncValueitem);


                this.listPlayers.ContextMenu.Items.Add(subUncItem);

                this.listPlayers.ContextMenu.Items.Add(new Separator());

                this.listPlayers.ContextMenu.Items.Add(item);
            }
        }

        #region Notification Manager

        /// <summary>
        /// Builds one subscription event that covers all selected players. Each Player is
        /// registered with its current NumberOfInterestedClubs as the reference value, the
        /// HasIncreased change type and the And trigger kind. Other objects are skipped. The event
        /// is passed to the SubscrivedEventsManager instance after the loop.
        /// </summary>
        void MenuAddPlayerSubscription_NewClubsInterested(object sender, RoutedEventArgs e)
        {
            if (this.listPlayers.SelectedItems != null && this.listPlayers.SelectedItems.Count > 0)
            {
                IList selectedPlayers = this.listPlayers.SelectedItems;
          
                GenericSubscrivedEvent gse = null;
                gse = new GenericSubscrivedEvent(SubscrivedEventType.Player);
                foreach (object o in selectedPlayers)
                {
                    if (o is Player)
                    {
                        Player p = (Player)o;
                        gse.AddGameObject(p, p.NumberOfInterestedClubs, "NumberOfInterestedClubs", ValueChangeType.HasIncreased, AttributeTriggerKind.And);
                        // Subscribed is set only once at least one player has been added.
                        gse.Subscribed = true;
                  }
                }
                if(gse!= null) {
                    SubscrivedEventsManager.getInstance().AddEvent(gse);
                }
            }
        }

        /// <summary>
        /// One event for the selected players that have a contract. Each is registered on
        /// Contract.MinimumFeeRelease with reference value 0 and HasIncreased. Players without a
        /// contract are left out, and here Subscribed is set after the loop in every case.
        /// </summary>
        void MenuAddPlayerSubscription_IsUnhappy(object sender, RoutedEventArgs e)
        {
            if (this.listPlayers.SelectedItems != null && this.listPlayers.SelectedItems.Count > 0)
            {
                IList selectedPlayers = this.listPlayers.SelectedItems;
 
                GenericSubscrivedEvent gse = null;
                gse = new GenericSubscrivedEvent(SubscrivedEventType.Player);
                foreach (object o in selectedPlayers)
                {
                    if (o is Player)
                    {
                        Player p = (Player)o;
                        if (p.Contract != null)
                        {
                            gse.AddGameObject(p, 0, "Contract.MinimumFeeRelease", ValueChangeType.HasIncreased, AttributeTriggerKind.And);
                        }
                    }
                }
                gse.Subscribed = true;
                if (gse != null)
                {
                    SubscrivedEventsManager.getInstance().AddEvent(gse);
                }
            }
        }

        /// <summary>
        /// One event for all selected players. Each is registered on ContractExpiresIn with the
        /// number 6 and the LesserThan change type.
        /// </summary>
        void MenuAddPlayerSubscription_ContractEnds(object sender, RoutedEventArgs e)
        {
            if (this.listPlayers.SelectedItems != null && this.listPlayers.SelectedItems.Count > 0)
            {
                IList selectedPlayers = this.listPlayers.SelectedItems;
                GenericSubscrivedEvent gse = null;
                gse = new GenericSubscrivedEvent(SubscrivedEventType.Player);
                foreach (object o in selectedPlayers)
                {
                    if (o is Player)
                    {
                        Player p = (Player)o;
                        gse.AddGameObject(p, 6, "ContractExpiresIn", ValueChangeType.LesserThan, AttributeTriggerKind.And);
                        gse.Subscribed = true;
                    }
                }
                if (gse != null)
                {
                    SubscrivedEventsManager.getInstance().AddEvent(gse);
                }
            }
        }

        /// <summary>
        /// Unlike the other three, this creates and registers a separate event per player. It
        /// compares CA with GreaterThan against that player's own PA read now; a player whose PA is
        /// 150 gets 150 as the reference.
        /// </summary>
        void MenuAddPlayerSubscription_ReachesPA(object sender, RoutedEventArgs e)
        {
            if (this.listPlayers.SelectedItems != null && this.listPlayers.SelectedItems.Count > 0)
            {
                IList selectedPlayers = this.listPlayers.SelectedItems;
                foreach (object o in selectedPlayers)
                {
                    if (o is Player)
                    {
                        Player p = (Player)o;
                        GenericSubscrivedEvent gse = null;
                        gse = new GenericSubscrivedEvent(SubscrivedEventType.Player);
                        gse.AddGameObject(p, p.PA, "CA", ValueChangeType.GreaterThan, AttributeTriggerKind.And);
                        gse.Subscribed = true;
                        SubscrivedEventsManager.getInstance().AddEvent(gse);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// This and the wrappers below pass their own ListView and the click arguments to the
        /// Common helpers, which do the work; the returned string is not used.
        /// </summary>
        void MenuStaffApplyCommand(object sender, RoutedEventArgs e)
        {
            string value = Common.MenuStaffApplyCommand(listStaff, e);
        }

        void MenuPlayerApplyCommand(object sender, RoutedEventArgs e)
        {
            string value = Common.MenuPlayerApplyCommand(listPlayers, e);
        }

        
        void MenuNationApplyCommand(object sender, RoutedEventArgs e)
        {
            string value = Common.MenuNationApplyCommand(listNation, e);
        }

        void MenuClubApplyCommand(object sender, RoutedEventArgs e)
        {
            string value = Common.MenuClubApplyCommand(listClubs, e);
        }

        void MenuCityApplyCommand(object sender, RoutedEventArgs e)
        {
            string value = Common.MenuCityApplyCommand(listCity, e);
        }

        /// <summary>
        /// The clicked entry carries the shortlist file path in its Tag, set in
        /// createPlayersContextMenu.
        /// </summary>
        void MenuPlayerAddToShortList(object sender, RoutedEventArgs e)
        {
            string value = Common.MenuPlayerAddToShortList(listPlayers, e);
        }

        /// <summary>
        /// Both shortlist helpers receive only the player list, not the click arguments.
        /// </summary>
        void MenuAddToExistingShortlist_Click(object sender, RoutedEventArgs e)
        {
            string value = Common.MenuAddToExistingShortlist_Click(listPlayers);
        }

        /// <summary>
        /// Saves a history snapshot for each selected player and sets the main window's status
        /// label after each save. The foreach casts every selected item to Player.
        /// </summary>
        void MenuNewHistoryPoint_Click(object sender, RoutedEventArgs e)
        {
            Player ObjToTrack = null;
            if (listPlayers.SelectedItems != null)
            {
                foreach (Player p in listPlayers.SelectedItems)
                {
                    ObjToTrack = p;
                    HistoryIO.SavePlayerHistory(ObjToTrack);
                    if (Application.Current.MainWindow is mainFrm)
                    {
                        mainFrm mFrm = ((mainFrm)Application.Current.MainWindow);
                        mFrm.statusLabel.Content = mainFrm.getString("lblHistorySavedSuccessfully");
                    }
                }
            }
        }

        void MenuAddToNewShortlist_Click(object sender, RoutedEventArgs e)
        {
            string value = Common.MenuAddToNewShortlist_Click(listPlayers);
        }

        /// <summary>
        /// Copies the selected row's display name. The type tests accept a Player or a Staff row;
        /// any other row, or no selection, copies nothing.
        /// </summary>
        void MenuCopyName_Click(object sender, RoutedEventArgs e)
        {
            Object item = this.listPlayers.SelectedItem;
            if (this.listPlayers.SelectedItem != null)
            {
                if (item is Player)
                {
                    Player player = (Player)item;
                    Common.setClipboardText(player.DisplayedName);
                }
                else if (item is Staff)
                {
                    Staff staff = (Staff)item;
                    Common.setClipboardText(staff.DisplayedName);
                }
            }
        }

        /// <summary>
        /// Same as MenuCopyName_Click, but copies the numeric ID as text.
        /// </summary>
        void MenuCopyID_Click(object sender, RoutedEventArgs e)
        {
            Object item = this.listPlayers.SelectedItem;
            if (this.listPlayers.SelectedItem != null)
            {
                if (item is Player)
                {
                    Player player = (Player)item;
                    Common.setClipboardText(player.ID.ToString());
                }
                else if (item is Staff)
                {
                    Staff staff = (Staff)item;
                    Common.setClipboardText(staff.ID.ToString());
                }
            }
        }

        /// <summary>
        /// Staff-list version of MenuCopyName_Click; the Player test runs before the Staff test.
        /// </summary>
        void MenuCopyNameStaff_Click(object sender, RoutedEventArgs e)
        {
            Object item = this.listStaff.SelectedItem;
            if (this.listStaff.SelectedItem != null)
            {
                if (item is Player)
                {
                    Player player = (Player)item;
                    Common.setClipboardText(player.DisplayedName);
                }
                else if (item is Staff)
                {
                    Staff staff = (Staff)item;
                    Common.setClipboardText(staff.DisplayedName);
                }
            }
        }

        /// <summary>
        /// Rebuilt on every reload, like the other menus. The two job items are created without
        /// headers and kept in fields, and listStaff_ContextMenuOpening sets their header and
        /// visibility each time the menu opens. Registered staff commands follow after a separator.
        /// </summary>
        private void createStaffContextMenu()
        {
            this.listStaff.ContextMenu = null;
            this.listStaff.ContextMenu = new ContextMenu();

            var item = new MenuItem();
            item.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyNameStaff_Click));
            item.Header = mainFrm.getString("MenuPlayerCopyName");
            this.listStaff.ContextMenu.Items.Add(item);
            this.listStaff.ContextMenu.Items.Add(new Separator());

            this.nationalJob = new MenuItem();
            this.nationalJob.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuSwapNationalJob_Click));
            this.listStaff.ContextMenu.Items.Add(this.nationalJob);

            this.clubJob = new MenuItem();
            this.clubJob.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuSwapClubJob_Click));
            this.listStaff.ContextMenu.Items.Add(this.clubJob);

            Dictionary<string, List<string>> actions = ActionManager.listRegisteredCommandsWithCategory(DestinationType.Staff);
            if (actions.Count > 0)
            {
                item = new MenuItem();
                item.Header = mainFrm.getString("subMenuquery");
                foreach (string category in actions.Keys)
                {
                    List<string> values;
                    if (actions.TryGetValue(category, out values))
                    {
                        var subitem = new MenuItem();
                        subitem.Header = category;

                        foreach (string value in values)
                        {
                            var subValueitem = new MenuItem();
                            subValueitem.Header = mainFrm.getString("MenuPlayerApply") + value;
                            subValueitem.Tag = value;
                            subValueitem.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(MenuStaffApplyCommand));
                            subitem.Items.Add(subValueitem);
                        }

                        item.Items.Add(subitem);
                    }
                }
                this.listStaff.ContextMenu.Items.Add(new Separator());
                this.listStaff.ContextMenu.Items.Add(item);
            }
        }

        /// <summary>
        /// Opens the job swap dialog for the selected staff member's national job, passing true as
        /// the last argument to load. When the dialog closes with true and reports isGamer, a
        /// message is shown instead.
        /// </summary>
        void MenuSwapNationalJob_Click(object sender, RoutedEventArgs e)
        {
            if (this.listStaff.SelectedItem != null) {
                Staff staffToSwap = (Staff)this.listStaff.SelectedItem;
                windows.wnd_Swap wndJobChange = new wnd_Swap();
                wndJobChange.lblInfo.Content = mainFrm.getString("lblChangeStaffNationJobInfo");
                wndJobChange.lblTitle.Content = mainFrm.getString("lblChangeStaffNationJobTitle");
                wndJobChange.load(staffToSwap.NationJob, wnd_Swap.PersonType.Staff, staffToSwap, true);
                if (wndJobChange.ShowDialog().Value)
                {
                    if (wndJobChange.isGamer)
                    {
                        MessageBox.Show(mainFrm.getString("lblChangeStaffNewJobNotPossible"));
                    }
                }
            }
        }
        /// <summary>
        /// Club job version. It runs only for staff with a contract or a team, loads the dialog
        /// with Contract.JobType and false, and sets the labels after loading. It reuses the
        /// national-job title and info strings.
        /// </summary>
        void MenuSwapClubJob_Click(object sender, RoutedEventArgs e)
        {
            if (this.listStaff.SelectedItem != null) {
                Staff staffToSwap = (Staff)this.listStaff.SelectedItem;
                if (staffToSwap.HasContract ||  staffToSwap.Team != null)
                {
                    windows.wnd_Swap wndJobChange = new wnd_Swap();
                    wndJobChange.load(staffToSwap.Contract.JobType, wnd_Swap.PersonType.Staff, staffToSwap, false);
                    wndJobChange.lblInfo.Content = mainFrm.getString("lblChangeStaffNationJobInfo");
                    wndJobChange.lblTitle.Content = mainFrm.getString("lblChangeStaffNationJobTitle");
                    if (wndJobChange.ShowDialog().Value)
                    {
                        if (wndJobChange.isGamer)
                        {
                            MessageBox.Show(mainFrm.getString("lblChangeStaffNewJobNotPossible"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adjusts the two job entries before the staff menu appears. With several rows selected
        /// both are hidden, but the rest of the menu still opens. With no row selected, setting
        /// Handled stops the menu from opening at all.
        /// </summary>
        private void listStaff_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            if (this.listStaff.SelectedItems.Count > 1)
            {
                this.nationalJob.Visibility = Visibility.Collapsed;
                this.clubJob.Visibility = Visibility.Collapsed;
                return;
            }

            if(this.listStaff.SelectedItem != null)
            {
                Staff current = (Staff)this.listStaff.SelectedItem;
                if(current.NationalTeam != null) {
                    this.nationalJob.Visibility = Visibility.Visible;
                    // The header is the localized label followed by the national team's ToString
                    // text in parentheses.
                    this.nationalJob.Header = mainFrm.getString("listMenuItemChangeNationalJob") + "(" + current.NationalTeam + ")";
                }
                else
                {
                    this.nationalJob.Visibility = Visibility.Collapsed;
                }

                // Both branches build the same header, so the club entry shows whenever the staff
                // member has a contract or a team.
                if (current.HasContract)
                {
                    this.clubJob.Visibility = Visibility.Visible;
                    this.clubJob.Header = mainFrm.getString("listMenuItemChangeClubJob") + "(" + current.Team + ")";
                } else if (current.Team != null)
                {
                    this.clubJob.Visibility = Visibility.Visible;
                    this.clubJob.Header = mainFrm.getString("listMenuItemChangeClubJob") + "(" + current.Team + ")";
                }
                else
                {
                    this.clubJob.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Sorts the given list by a property path using Dynamic LINQ's string OrderBy and replaces
        /// its ItemsSource with the ordered query. PA is mapped to the path in the colValueCol
        /// resource first. Descending order appends the desc resource to the expression. Errors,
        /// such as an unknown property, are shown in a message box with their source.
        /// </summary>
        public void SortPlayer(string sortBy, ListSortDirection direction, ListView list)
        {
            try
            {
                if (sortBy.Equals("PA"))
                {
                    string cadena = Properties.Resources.colValueCol;
                    sortBy = cadena;
                }
                else if (sortBy.Equals("Fullname"))
                {
                    // Returns before sorting; the calling handler still swaps the header arrow
                    // afterwards.
                    return;
                }

                // An empty path leaves the list unchanged.
                if (sortBy != string.Empty)
                {
                    if (direction == ListSortDirection.Ascending)
                        list.ItemsSource = list.ItemsSource.AsQueryable().OrderBy(sortBy, null);
                    else
                        list.ItemsSource = list.ItemsSource.AsQueryable().OrderBy(sortBy + Properties.Resources.desc, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + Properties.Resources.lblExceptionSource + ex.Source);
            }
        }

        /// <summary>
        /// Header of the last sort across every grid on the page. The handlers compare against it
        /// to choose the direction, and clear its arrow when a different header is clicked.
        /// </summary>
        private GridViewColumnHeader _lastHeaderClicked = null;
        /// <summary>
        /// Player-grid header click. A new header sorts ascending, and the same header clicked
        /// again flips the direction, so three clicks on Age give ascending, descending, ascending.
        /// The sort path comes from the bound column whose header text matches.
        /// </summary>
        private void GridViewPlayerColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            /*Summary: Solo funcionara con los que tengan binding, ejemplo no funcionara con gente LongCovering el cual tendra dos bindings*/
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            GridView gridView = ((ListView)sender).View as GridView;
            ListSortDirection direction;

            if (headerClicked != null)
            {
                // Padding headers are the filler area to the right of the last column, and clicks
                // on them are ignored.
                if (headerClicked.Role != GridViewColumnHeaderRole.Padding)
                {
                    if (headerClicked != _lastHeaderClicked)
                    {
                        direction = ListSortDirection.Ascending;
                    }
                    else
                    {
                        if (_lastDirection == ListSortDirection.Ascending)
                        {
                            direction = ListSortDirection.Descending;
                        }
                        else
                        {
                            direction = ListSortDirection.Ascending;
                        }
                    }

                    string sortBy = string.Empty;
                    for (int i = 0; i < gridView.Columns.Count; i++)
                    {
                        // Columns are matched by header text, so if two columns share a title the
                        // first bound one is used.
                        if (gridView.Columns[i].Header.ToString() == headerClicked.Column.Header.ToString())
                            if (gridView.Columns[i].DisplayMemberBinding != null)
                            {
                                sortBy = ((Binding)gridView.Columns[i].DisplayMemberBinding).Path.Path;
                                break;
                            }
                    }
                    // The name column has no binding and is recognised by its cell template. Any
                    // other unbound column ends the handler without sorting or changing arrows.
                    if (sortBy == string.Empty)
                    {
                        // reloadPlayersColumns gave the name column this same application
                        // resource, so the reference comparison matches it.
                        if (headerClicked.Column.CellTemplate == Application.Current.TryFindResource("generic_playerName") as DataTemplate)
                        {
                            
                            sortBy = "Fullname";
                        }
                        else
                        {
                            return;
                        }
                    }


                    // Sorts listPlayers, whichever list raised the click.
                    SortPlayer(sortBy, direction, listPlayers);
                    if (direction == ListSortDirection.Ascending)
                    {
                        // The arrow templates come from this page's resources; a missing key gives
                        // a null template.
                        headerClicked.Column.HeaderTemplate =
                          this.Resources["upArrowStaffColTemplate"] as DataTemplate;
                    }
                    else
                    {
                        headerClicked.Column.HeaderTemplate =
                          this.Resources["downArrowStaffColTemplate"] as DataTemplate;
                    }

                    // Remove arrow from previously sorted header
                    if (_lastHeaderClicked != null && _lastHeaderClicked != headerClicked)
                    {
                        _lastHeaderClicked.Column.HeaderTemplate = null;
                    }

                    // Stored after the sort so the next click can tell whether it hit the same
                    // header.
                    _lastHeaderClicked = headerClicked;
                    _lastDirection = direction;
                }
            }
        }

        /// <summary>
        /// Header click handler for the other grids. Unlike the player handler, it sorts the
        /// ListView that sent the event and reads the matched column's binding path directly, with
        /// no fallback for unbound columns.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
            /*Summary: Solo funcionara con los que tengan binding, ejemplo no funcionara con gente LongCovering el cual tendra dos bindings*/
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            GridView gridView = ((ListView)sender).View as GridView;
            ListSortDirection direction;

            if (headerClicked != null)
            {
                if (headerClicked.Role != GridViewColumnHeaderRole.Padding)
                {
                    if (headerClicked != _lastHeaderClicked)
                    {
                        direction = ListSortDirection.Ascending;
                    }
                    else
                    {
                        if (_lastDirection == ListSortDirection.Ascending)
                        {
                            direction = ListSortDirection.Descending;
                        }
                        else
                        {
                            direction = ListSortDirection.Ascending;
                        }
                    }

                    string sortBy = string.Empty;
                    for (int i = 0; i < gridView.Columns.Count; i++)
                    {
                        if (gridView.Columns[i].Header.ToString() == headerClicked.Column.Header.ToString())
                        {
                            sortBy = ((Binding)gridView.Columns[i].DisplayMemberBinding).Path.Path;
                            break;
                        }
                    }


                    // sortColumns logs failures instead of showing them.
                    sortColumns(sortBy, direction, sender);
                    if (direction == ListSortDirection.Ascending)
                    {
                        headerClicked.Column.HeaderTemplate =
                          this.Resources["upArrowStaffColTemplate"] as DataTemplate;
                    }
                    else
                    {
                        headerClicked.Column.HeaderTemplate =
                          this.Resources["downArrowStaffColTemplate"] as DataTemplate;
                    }

                    // Remove arrow from previously sorted header
                    if (_lastHeaderClicked != null && _lastHeaderClicked != headerClicked)
                    {
                        _lastHeaderClicked.Column.HeaderTemplate = null;
                    }

                    _lastHeaderClicked = headerClicked;
                    _lastDirection = direction;
                }
            }
        }

        /// <summary>
        /// Same Dynamic LINQ ordering as SortPlayer, but without the PA or Fullname mapping. An
        /// exception, such as one from a bad path, is only written to the error log, and
        /// ItemsSource is then not replaced.
        /// </summary>
        private void sortColumns(string header, ListSortDirection direction, object sender)
        {
            try
            {
                ListView list = (ListView)sender;
                if (direction == ListSortDirection.Ascending)
                    list.ItemsSource = list.ItemsSource.AsQueryable().OrderBy(header.ToString(), null);
                else
                    list.ItemsSource = list.ItemsSource.AsQueryable().OrderBy(header.ToString() + Properties.Resources.desc, null);
            }
            catch (Exception e)
            {
                mainFrm.createErrorLog(e);
            }
        }


        #region Exporters

        private void btnSelectAllPlayers_Click(object sender, RoutedEventArgs e)
        {
            this.listPlayers.SelectAll();
        }

        private void btnUnSelectAllPlayers_Click(object sender, RoutedEventArgs e)
        {
            this.listPlayers.UnselectAll();

        }

        /// <summary>
        /// Exports the selected players to a CSV file in a folder picked with the Windows Forms
        /// folder dialog. The file name is the namePlayerExport text, the selection count and the
        /// nameCSVFile text, so twelve players give prefix, 12, suffix. The exporter runs inside a
        /// modal progress window. With nothing selected, only a message is shown.
        /// </summary>
        private void btnExportCSVPlayers_Click(object sender, RoutedEventArgs e)
        {
            int count = 0;
            count = this.listPlayers.SelectedItems.Count;
            if (count > 0)
            {
                System.Windows.Forms.FolderBrowserDialog fdInfo = new System.Windows.Forms.FolderBrowserDialog();
                fdInfo.ShowNewFolderButton = true;
                fdInfo.Description = mainFrm.getString("ExportFolderPath", "BtnExportCSV");

                System.Windows.Forms.DialogResult result = fdInfo.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    IList selectedItems = this.listPlayers.SelectedItems;
                    // Cast<Player> throws when it reaches a selected row that is not a Player.
                    // ToList builds the list before the progress window opens, so later selection
                    // changes do not affect the export.
                    IEnumerable<Player> coll = selectedItems.Cast<Player>();
                    windows.wndProgressBar prWnd = new wndProgressBar(new PlayerCSVExporter(coll.ToList(), fdInfo.SelectedPath, mainFrm.getString("namePlayerExport", "ExportPlayer") + count + mainFrm.getString("nameCSVFile", "ExportPlayer")));
                    prWnd.ShowDialog();
                }
            }
            else
            {
                MessageBox.Show(mainFrm.getString("messageNoPlayersSelectedToExport"));
            }
        }

        /// <summary>
        /// XML version of the CSV export; it differs only in the exporter and the nameXMLFile
        /// suffix.
        /// </summary>
        private void btnExportXMLPlayers_Click(object sender, RoutedEventArgs e)
        {
            int count = 0;
            count = this.listPlayers.SelectedItems.Count;
            if (count > 0)
            {
                System.Windows.Forms.FolderBrowserDialog fdInfo = new System.Windows.Forms.FolderBrowserDialog();
                fdInfo.ShowNewFolderButton = true;
                fdInfo.Description = mainFrm.getString("ExportFolderPath", "BtnExportXML");

                System.Windows.Forms.DialogResult result = fdInfo.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    IList selectedItems = this.listPlayers.SelectedItems;
                    IEnumerable<Player> coll = selectedItems.Cast<Player>();
                    windows.wndProgressBar prWnd = new wndProgressBar(new PlayerXMLExporter(coll.ToList(), fdInfo.SelectedPath, mainFrm.getString("namePlayerExport", "ExportPlayer") + count + mainFrm.getString("nameXMLFile", "ExportPlayer")));
                    prWnd.ShowDialog();
                }
            }
            else
            {
                MessageBox.Show(mainFrm.getString("messageNoPlayersSelectedToExport"));
            }
        }

        #endregion

        #endregion



    }
}
