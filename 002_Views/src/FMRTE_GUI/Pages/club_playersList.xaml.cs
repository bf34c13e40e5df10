/*
 * Shows one team's players in a sortable grid whose columns come from settings, and runs bulk
 * edits on those players. load(ptr) clears and rebuilds the columns from the TeamPlayersColumns
 * setting, seeding a default set when it is empty, and rebuilds both context menus. It then fills
 * the observable collection from a Team built from that pointer. Dragging a column to a new place
 * writes the order back to the same setting, and header clicks sort the list while the page
 * remembers the last header and direction. The bulk actions walk every Player in list1.Items and
 * act on it through ActionManager, its Contract or its own methods, and all but the tab-opening
 * button then call load again with the stored pointer so the grid re-reads the team.
 */
using FMRTE_GUI.Core.WPFListView;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Helpers;
using FMRTE_Framework.Settings;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.Windows.Documents;
using System.Collections.ObjectModel;
using System.Collections;
using System.Windows.Data;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.FileIO;
using FMRTE_Framework.ActionsCenter;
using FMRTE_Framework.Converters;
using System.ComponentModel;
using FMRTE_GUI.Pages.NotificationManager;
using FMRTE_GUI.Core;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for players_list.xaml
    /// </summary>
    internal partial class club_playersList : basePage
    {
        /// <summary>
        /// Team pointer given to the latest load call. The action handlers pass it back to load so
        /// the grid is rebuilt from a fresh Team after values change; it stays zero until load
        /// runs.
        /// </summary>
        int Ptr = new int();
        /// <summary>
        /// Flat record of a player's name, current and potential ability, nation, age, and
        /// international and under-21 caps and goals, held in narrow numeric types (Int16, Byte).
        /// </summary>
        public class PlayerData
        {
            public int Pointer { get; set; }
            public String Name { get; set; }
            public Int16 CA { get; set; }
            public Int16 PA { get; set; }
            public String Nation { get; set; }
            public Int16 Age { get; set; }
            public Byte IntCaps { get; set; }
            public Byte IntGoals { get; set; }
            public Byte S21Caps { get; set; }
            public Byte S21Goals { get; set; }
        }

        /// <summary>
        /// Backing store for GameCollection. It is readonly, so the same instance is exposed for
        /// the page's lifetime, and load clears and refills it instead of replacing it.
        /// </summary>
        readonly ObservableCollection<Player> _GameCollection = new ObservableCollection<Player>();

        /// <summary>
        /// Sort state shared by the header click handlers. A second click on the same header flips
        /// the order, and a click on a different header starts ascending.
        /// </summary>
        GridViewColumnHeader _lastHeaderClicked = null;
        ListSortDirection _lastDirection = ListSortDirection.Ascending;
        public club_playersList()
        {
            InitializeComponent();
            // The handler is attached after InitializeComponent because gridView1 exists only once
            // the XAML has been loaded.
            gridView1.Columns.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(PlayerColumns_CollectionChanged);
        }

        /// <summary>
        /// Keeps the saved column order in step with columns the user drags to a new position.
        /// </summary>
        void PlayerColumns_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
           // Only Move actions are handled, so the Clear (Reset) and Add actions raised while
           // rebuilding columns never rewrite the setting. A drag passes its old and new indices
           // to sortColumns with TeamPlayersColumns, and the config is saved at once.
           if (e.Action ==  System.Collections.Specialized.NotifyCollectionChangedAction.Move)
                 { FMRTE_Framework.Converters.Common.sortColumns(FMRTESettings.Config.TeamPlayersColumns, e.OldStartingIndex, e.NewStartingIndex); FMRTESettings.Config.Save(); }
        }
        
        /// <summary>
        /// Clears the existing columns first, so repeated load calls do not stack duplicate
        /// columns.
        /// </summary>
        private void reloadColumns()
        {
            gridView1.Columns.Clear();
            // A null or empty setting is replaced with ten default property paths and saved before
            // the columns are built, so the defaults persist and are reused on later loads.
            if (FMRTESettings.Config.TeamPlayersColumns == null || FMRTESettings.Config.TeamPlayersColumns.Count == 0)
            {
                FMRTESettings.Config.TeamPlayersColumns = new List<string>();
                // Entries are binding paths on Player; a dotted entry such as Contract.Wage binds
                // through the Contract property.
                FMRTESettings.Config.TeamPlayersColumns.Add(@"FormattedName");
                FMRTESettings.Config.TeamPlayersColumns.Add(@"CA");
                FMRTESettings.Config.TeamPlayersColumns.Add(@"Age");
                FMRTESettings.Config.TeamPlayersColumns.Add(@"ReformattedPosition");
                FMRTESettings.Config.TeamPlayersColumns.Add(@"Morale");
                FMRTESettings.Config.TeamPlayersColumns.Add(@"CurrentPerceivedAbilityCategoryDesc");
                FMRTESettings.Config.TeamPlayersColumns.Add(@"Inform");
                FMRTESettings.Config.TeamPlayersColumns.Add(@"ReformattedFitness");
                FMRTESettings.Config.TeamPlayersColumns.Add(@"OverallCondition");
                FMRTESettings.Config.TeamPlayersColumns.Add(@"Contract.Wage");
                FMRTESettings.Config.Save();
                loadColumns();
            }
            else
                loadColumns();

        }
        /// <summary>
        /// Read-only access to the player rows for data binding.
        /// </summary>
        public ObservableCollection<Player> GameCollection
        {
            get { return _GameCollection; }
        }
        /// <summary>
        /// Team built from the pointer in the latest load with a positive pointer; null until then.
        /// </summary>
        Team currentTeam = null;

        /// <summary>
        /// This is the event handler that handles the sorting of list view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridViewColumnHeaderClickedHandler_old(object sender, RoutedEventArgs e)
        {
            // Clicks that did not come from a column header give a null cast here and are ignored.
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            GridView gridView = (sender as ListView).View as GridView;
            ListSortDirection direction;

            if (headerClicked != null)
            {
                // The same header as last time flips the direction, and any other header starts
                // ascending. Example: clicking Age twice gives ascending then descending, and then
                // clicking CA gives ascending again.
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
                string propertyName = string.Empty;
                // Columns are matched by header text, so when two columns share a header the first
                // one's binding path is used.
                for (int c = 0; c < gridView.Columns.Count; c++)
                {
                    if (gridView.Columns[c].Header.ToString() == headerClicked.Column.Header.ToString() && gridView.Columns[c].DisplayMemberBinding != null)
                    {
                        propertyName = (gridView.Columns[c].DisplayMemberBinding as Binding).Path.Path;
                        break;
                    }
                }
                // The CA column has no DisplayMemberBinding because it uses a cell template, so it
                // is recognised by its template instance and sorted on CA. Any other unbound
                // column returns here with the sort state unchanged.
                if (propertyName == string.Empty)
                {
                    if (headerClicked.Column.CellTemplate == Application.Current.TryFindResource(@"EuropeanCAPALogoTemplate"))
                        propertyName = @"CA"; else return;
                }
                Common.SortPlayer(propertyName, direction, list1);
                string header = string.Empty;

                switch (direction)
                {
                    case ListSortDirection.Ascending:
                        {
                            header = "HeaderTemplateArrowUp";
                            break;
                        }
                    case ListSortDirection.Descending:
                        {
                            header = "HeaderTemplateArrowDown";
                            break;
                        }
                }

                // Arrow templates are looked up through list1's resource chain; if none is found,
                // the header keeps its current template.
                DataTemplate headerTemplate = list1.TryFindResource(header) as DataTemplate;

                if (headerTemplate != null)
                {
                    headerClicked.Column.HeaderTemplate = headerTemplate;
                }
                // State is recorded only after a sort, so a click that returned early does not
                // affect the next toggle.
                _lastHeaderClicked = headerClicked;
                _lastDirection = direction;
            }
        }

        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {
           // Delegates to the shared Common handler. The current sort state goes in, and the
           // updated header and direction come back through the out parameters, which write
           // straight into the fields.
           Common.GridViewColumnHeaderClickedHandler(sender, e, _lastHeaderClicked, _lastDirection, (ListView)sender, out _lastHeaderClicked, out _lastDirection);
        }

        private void GridViewColumnHeaderClickedHandler2(object sender, RoutedEventArgs e)
        {
            // Variant that also ignores the padding header (the filler area right of the last
            // column) and sets the arrow templates from this page's own Resources.
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            GridView gridView = (sender as ListView).View as GridView;
            ListSortDirection direction;

            if (headerClicked != null && headerClicked.Role != GridViewColumnHeaderRole.Padding)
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
                string propertyName = string.Empty;
                for (int c = 0; c < gridView.Columns.Count; c++)
                {
                    if (gridView.Columns[c].Header.ToString() == headerClicked.Column.Header.ToString() && gridView.Columns[c].DisplayMemberBinding != null)
                    {
                        propertyName = (gridView.Columns[c].DisplayMemberBinding as Binding).Path.Path;
                        break;
                    }
                }
                // Sorts the ListView that raised the event, rather than list1 by name.
                Common.SortPlayer(propertyName, direction, (ListView)sender);
                if (direction == ListSortDirection.Ascending)
                    headerClicked.Column.HeaderTemplate = this.Resources["HeaderTemplateArrowUp"] as DataTemplate;
                else
                    headerClicked.Column.HeaderTemplate = this.Resources["HeaderTemplateArrowDown"] as DataTemplate;

                //Remove arrow from previously sorted header 
                if (_lastHeaderClicked != null && _lastHeaderClicked != headerClicked)
                {
                    // Clearing the previous header's template leaves an arrow only on the column
                    // sorted now.
                    _lastHeaderClicked.Column.HeaderTemplate = null;
                }

                _lastHeaderClicked = headerClicked;
                _lastDirection = direction;
            }
        }
    

        /// <summary>
        /// Both context menus are rebuilt before the columns, so shortlist and command entries
        /// follow the settings as they stand at each load.
        /// </summary>
        private void loadColumns()
        {
            createPlayersContextMenu();
            createCustomPresetsContextMenu();
            GridViewColumn newColumn = null;
            foreach (string column in FMRTESettings.Config.TeamPlayersColumns)
            {
                string propertyStr = column;
                // Null or empty setting entries are skipped and get no column.
                if (propertyStr != null && propertyStr != string.Empty)
                {
                    newColumn = new GridViewColumn();
                    // Headers are localized strings keyed by the property path, with dots turned
                    // into slashes. Contract.Wage looks up Meta.Contract/WagePropertyName, and Age
                    // looks up Meta.AgePropertyName.
                    if (propertyStr.Contains('.'))
                        newColumn.Header = mainFrm.getString("Meta." + propertyStr.Replace('.', '/') + "PropertyName");
                    else
                        newColumn.Header = mainFrm.getString("Meta." + propertyStr + "PropertyName");
                    if (propertyStr == @"Contract.Wage" || propertyStr == @"Contract.YearlyWage")
                    { 
                    // Wage columns append the current currency symbol to the localized header; a
                    // symbol S gives the suffix "(S/Y)".
                    newColumn.Header += "(" + FMRTE_Framework.Converters.CurrencyConverter.GetCurrentCurrencySymb(false) + "/Y)";
                    newColumn.DisplayMemberBinding = new Binding(propertyStr);
                    }
                    else
                    if (propertyStr.Equals(@"CA"))
                    {
                        // CA is shown through the EuropeanCAPALogoTemplate cell template under a
                        // fixed EUR header with no DisplayMemberBinding, which is why sorting must
                        // recognise this column by its template.
                        newColumn.Header = @"EUR";
                        newColumn.CellTemplate = Application.Current.TryFindResource(@"EuropeanCAPALogoTemplate") as DataTemplate;
                    }
                    else
                        newColumn.DisplayMemberBinding = new System.Windows.Data.Binding(propertyStr);

                    // Columns are added in setting order, so a column's index matches its setting
                    // entry as long as no entry was skipped.
                    gridView1.Columns.Add(newColumn);
                }
            }
        }

        /// <summary>
        /// Replaces the preset button's menu with one submenu per registered player-command
        /// category, each listing that category's commands. An empty registry leaves an empty menu.
        /// </summary>
        private void createCustomPresetsContextMenu()
        {
            btnCustomPresets.ContextMenu = new ContextMenu();
            Dictionary<string, List<String>> developerCommands = ActionManager.listRegisteredCommandsWithCategory(DestinationType.Player);
            if (developerCommands.Count > 0)
            {
                foreach (String developerCommand in developerCommands.Keys)
                {
                    List<String> developerCommandList = null;
                    if (developerCommands.TryGetValue(developerCommand, out developerCommandList))
                    {
                        MenuItem menuItemPlayer = new MenuItem();
                        menuItemPlayer.Header = @developerCommand;
                        foreach (String command in developerCommandList)
                        {
                            MenuItem menuItemPlayerItem = new MenuItem();
                            // The header is the localized Apply text followed directly by the
                            // command name, while Tag keeps the bare name that
                            // MenuPlayerApplyCommand reads.
                            menuItemPlayerItem.Header = mainFrm.getString("Apply") + command;
                            menuItemPlayerItem.Tag = command;
                            menuItemPlayerItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerApplyCommand));
                            menuItemPlayer.Items.Add(menuItemPlayerItem);
                        }
                        btnCustomPresets.ContextMenu.Items.Add(menuItemPlayer);
                    }
                }
            }

        }

        private void MenuPlayerApplyCommand(object sender, RoutedEventArgs e)
        {
            // Reads the command key from the clicked item's Tag. Every Player in list1.Items gets
            // the command through its MemoryAddress, not only the selected players, and the team
            // is then reloaded so the grid shows the new values.
            String key = (String)((MenuItem)e.Source).Tag;
            for (int counter = 0; counter < list1.Items.Count; counter++)
                if (list1.Items[counter] is Player)
                    ActionManager.ApplyTo(key, ((Player)list1.Items[counter]).MemoryAddress, DestinationType.Player);

            load(Ptr);
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
        }


        /// <summary>
        /// Entry point for showing a team. Columns and menus are rebuilt first, so a pointer of
        /// zero or less still yields a configured but empty grid. Any exception is shown in a
        /// message box and logged under club_playersList.load, and rows added before the failure
        /// stay in the list.
        /// </summary>
        public override void load(int ptr)
        {
            try
            {
                reloadColumns();
                // Stored before the pointer check, so later reloads from the action handlers reuse
                // this value.
                Ptr = ptr;
                _GameCollection.Clear();
                if (ptr <= 0)
                    return;
                currentTeam = new Team(ptr);
                // NumberOfPlayers is checked too, so a team reporting a zero count shows no rows
                // even when Players is not null.
                if (currentTeam.Players != null && currentTeam.NumberOfPlayers > 0)
                {
                    // Null entries are dropped and the rest ordered by Positions.PositionsDescVal,
                    // so the initial row order follows player position until a header is clicked.
                    List<Player> sortedPlayers = currentTeam.Players.Where(pl => pl != null).OrderBy(pl => pl.Positions.PositionsDescVal).ToList();
                    foreach (Player player in sortedPlayers)
                    {
                        if (player != null)
                            _GameCollection.Add(player);
                    }
                }
                // The custom sorter is attached after the rows are in place; the early return for
                // a non-positive pointer skips it.
                FMRTE_GUI.Core.WPFListView.ListViewSorter.SetCustomSorter(list1, new FMRTE_Framework.Converters.PlayerItemClassSorter());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                mainFrm.createErrorLog(ex, "club_playersList.load");
            }
        }
       
        private void list1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Opens the selected player in a new main-window tab. It does nothing when the main window
        /// is not a mainFrm or the double-click left no Player selected.
        /// </summary>
        private void list1_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (System.Windows.Application.Current.MainWindow is mainFrm && (list1.SelectedItem is Player))
                ((mainFrm)System.Windows.Application.Current.MainWindow).genericAddTabItem((sender as ListView).SelectedItem, false);
        }

        /// <summary>
        /// The team actions below share one pattern. A LicenseManager permission check returns with
        /// no change when it fails; otherwise one ActionManager.ApplyTo with a fixed command key
        /// runs per Player row, then load(Ptr) reloads and a localized status message is set.
        /// </summary>
        private void btnHealTeam_Click(object sender, RoutedEventArgs e)
        {
            if (!GarsaNia.LicenseManager.LicenseManager.getInstance().CheckIfHasPermission(true, true))
                return;
            // Iterates list1.Items, the rows currently shown, so every listed player is affected
            // regardless of selection; rows that are not Player are skipped.
            for (int counter = 0; counter < list1.Items.Count; counter++)
                if (list1.Items[counter] is Player)
                    ActionManager.ApplyTo(@"MentalHealTeam", ((Player)list1.Items[counter]).MemoryAddress, DestinationType.Player);
            // Reloading re-reads the team so the grid reflects the changed values. The status text
            // is set only when the main window is a mainFrm.
            load(Ptr);
            if (System.Windows.Application.Current.MainWindow is mainFrm)
                ((mainFrm)System.Windows.Application.Current.MainWindow).statusLabel.Content = mainFrm.getString("RelatedTeamsHealed");
        }

        /// <summary>
        /// Same pattern as healing, using the InspireTeam command key.
        /// </summary>
        private void btnInspire_Click(object sender, RoutedEventArgs e)
        {
            if (!GarsaNia.LicenseManager.LicenseManager.getInstance().CheckIfHasPermission(true, true))
                return;
            for (int counter = 0; counter < list1.Items.Count; counter++)
                if (list1.Items[counter] is Player)
                    ActionManager.ApplyTo(@"InspireTeam", ((Player)list1.Items[counter]).MemoryAddress, DestinationType.Player);
            load(Ptr);
            if (System.Windows.Application.Current.MainWindow is mainFrm)
                ((mainFrm)System.Windows.Application.Current.MainWindow).statusLabel.Content = mainFrm.getString("RelatedTeamsInspired");
        }

        /// <summary>
        /// Saves a history snapshot of every listed Player through HistoryIO, then reloads and
        /// reports one status message for the whole batch.
        /// </summary>
        private void btnCreateHistoryPoint_Click(object sender, RoutedEventArgs e)
        {
            for (int counter = 0; counter < list1.Items.Count; counter++)
                if (list1.Items[counter] is Player)
                    HistoryIO.SavePlayerHistory((Player)list1.Items[counter]);
            load(Ptr);
            if (System.Windows.Application.Current.MainWindow is mainFrm)
                ((mainFrm)System.Windows.Application.Current.MainWindow).statusLabel.Content = mainFrm.getString("RelatedHistoryPointsCreated");
        }

        /// <summary>
        /// Context-menu version that covers only the selected rows. The status label is rewritten
        /// after each save, so it ends showing the same single message.
        /// </summary>
        private void MenuNewHistoryPoint_Click(object sender, RoutedEventArgs e)
        {
            if (list1.SelectedItems != null)
                foreach (Player p in list1.SelectedItems)
                {
                    HistoryIO.SavePlayerHistory(p);
                    if (System.Windows.Application.Current.MainWindow is mainFrm)
                    {
                        mainFrm frm = (mainFrm)System.Windows.Application.Current.MainWindow;
                        frm.statusLabel.Content = mainFrm.getString("HistoryPointCreated");
                    }
                }
        }

        /// <summary>
        /// Applies the RemoveBans command to each listed player after the permission check, then
        /// reloads and reports.
        /// </summary>
        private void btnRemoveBans_Click(object sender, RoutedEventArgs e)
        {
            if (!GarsaNia.LicenseManager.LicenseManager.getInstance().CheckIfHasPermission(true, true))
                return;
            for (int counter = 0; counter < list1.Items.Count; counter++)
                if (list1.Items[counter] is Player)
                    ActionManager.ApplyTo(@"RemoveBans", ((Player)list1.Items[counter]).MemoryAddress, DestinationType.Player);
            load(Ptr);
            if (System.Windows.Application.Current.MainWindow is mainFrm)
                ((mainFrm)System.Windows.Application.Current.MainWindow).statusLabel.Content = mainFrm.getString("BansRemoveSuccess");
        }

        /// <summary>
        /// Applies the DestroyTeams command key to each listed player with the same permission
        /// check, reload and status pattern.
        /// </summary>
        private void btnDestroyTeam_Click(object sender, RoutedEventArgs e)
        {
            if (!GarsaNia.LicenseManager.LicenseManager.getInstance().CheckIfHasPermission(true, true))
                return;
            for (int counter = 0; counter < list1.Items.Count; counter++)
                if (list1.Items[counter] is Player)
                    ActionManager.ApplyTo(@"DestroyTeams", ((Player)list1.Items[counter]).MemoryAddress, DestinationType.Player);
            load(Ptr);
            if (System.Windows.Application.Current.MainWindow is mainFrm)
                ((mainFrm)System.Windows.Application.Current.MainWindow).statusLabel.Content = mainFrm.getString("RelatedTeamsDestruct");
        }
        /// <summary>
        /// Rebuilt from scratch on each load, so the menu follows the current shortlist and command
        /// settings. The order is fixed: copy name, copy ID, history point and the two shortlist
        /// dialogs, then an optional per-shortlist submenu, an optional developer-commands submenu
        /// and the subscription submenu, with separators between groups.
        /// </summary>
        private void createPlayersContextMenu()
        {
            list1.ContextMenu = null;
            list1.ContextMenu = new ContextMenu();
            MenuItem menuItem = new MenuItem();
            menuItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyName_Click));
            menuItem.Header = mainFrm.getString("CopyName");
            list1.ContextMenu.Items.Add(menuItem);

            list1.ContextMenu.Items.Add(new Separator());

            menuItem = new MenuItem();
            menuItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(MenuCopyID_Click));
            menuItem.Header = mainFrm.getString("CopyID");
            list1.ContextMenu.Items.Add(menuItem);

            list1.ContextMenu.Items.Add(new Separator());

            menuItem = new MenuItem();
            menuItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(MenuNewHistoryPoint_Click));
            menuItem.Header = mainFrm.getString("CreateHistoryPoint");
            list1.ContextMenu.Items.Add(menuItem);

            list1.ContextMenu.Items.Add(new Separator());

            menuItem = new MenuItem();
            menuItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToNewShortlist_Click));
            menuItem.Header = mainFrm.getString("AddSelectedPlayersToNewShortlist");
            list1.ContextMenu.Items.Add(menuItem);

            menuItem = new MenuItem();
            menuItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(MenuAddToExistingShortlist_Click));
            menuItem.Header = mainFrm.getString("AddSelectedPlayersToExistingShortlist");
            list1.ContextMenu.Items.Add(menuItem);

            // The per-shortlist submenu exists only when the settings hold at least one shortlist
            // path. Each path's name is read from the shortlist, and paths whose name comes back
            // empty get no entry.
            if (FMRTESettings.Config.Shortlists != null && FMRTESettings.Config.Shortlists.Count > 0)
            {
                String shortlistPath = "";
                String shortlistName = "";
                menuItem = new MenuItem();
                menuItem.Header = mainFrm.getString("AddToShortlist");
                // This separator is added before the loop, so it appears even if every shortlist
                // is skipped and the submenu stays empty.
                list1.ContextMenu.Items.Add(new Separator());
                foreach (String shortlist in FMRTESettings.Config.Shortlists)
                {
                    shortlistPath = shortlist;
                    shortlistName = shortlists.readShortlistName(shortlistPath);
                    if (shortlistName == String.Empty)
                        continue;

                    MenuItem menuItemShortlist = new MenuItem();
                    menuItemShortlist.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerAddToShortList));
                    menuItemShortlist.Header = mainFrm.getString("Add") + " " + shortlistName;
                    // The path goes in Tag, where it is available to the shared shortlist handler
                    // through the click's event args.
                    menuItemShortlist.Tag = shortlistPath;
                    menuItem.Items.Add(menuItemShortlist);
                }
                list1.ContextMenu.Items.Add(menuItem);
            }

            // Same category and command structure as the preset button's menu, nested under one
            // ApplyDeveloperCommands item. These entries also act on all listed players, not just
            // the selection.
            Dictionary<String, List<String>> developerCommands = ActionManager.listRegisteredCommandsWithCategory(DestinationType.Player);
            if (developerCommands.Count > 0)
            {
                MenuItem menuItemPlayer1 = new MenuItem();
                menuItemPlayer1.Header = mainFrm.getString("ApplyDeveloperCommands");
                foreach (String developerCommand in developerCommands.Keys)
                {
                    List<String> developerCommandList = null;
                    if (developerCommands.TryGetValue(developerCommand, out developerCommandList))
                    {
                        MenuItem menuItemPlayer = new MenuItem();
                        menuItemPlayer.Header = @developerCommand;
                        foreach (String command in developerCommandList)
                        {
                            MenuItem menuItemPlayerItem = new MenuItem();
                            menuItemPlayerItem.Header = mainFrm.getString("Apply") + command;
                            menuItemPlayerItem.Tag = command;
                            menuItemPlayerItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(MenuPlayerApplyCommand));
                            menuItemPlayer.Items.Add(menuItemPlayerItem);
                        }
                        menuItemPlayer1.Items.Add(menuItemPlayer);
                    }
                }
                list1.ContextMenu.Items.Add(new Separator());
                list1.ContextMenu.Items.Add(menuItemPlayer1);
            }

            // Subscription submenu. Each entry registers GenericSubscrivedEvent objects for the
            // selected players, each with its own attribute path, reference value and comparison.
            menuItem = new MenuItem();
            menuItem.Header = mainFrm.getString("SubscrivePlayerAttribute");
            MenuItem subMenuItem = new MenuItem();
            subMenuItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(MenuAddPlayerSubscription_ContractEnds));
            subMenuItem.Header = mainFrm.getString("PlayerContractExpiresSoon");
            menuItem.Items.Add(subMenuItem);

            subMenuItem = new MenuItem();
            subMenuItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(MenuAddPlayerSubscription_NewClubsInterested));
            subMenuItem.Header = mainFrm.getString("PlayerNewClubInterested");
            menuItem.Items.Add(subMenuItem);

            subMenuItem = new MenuItem();
            subMenuItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(MenuAddPlayerSubscription_IsUnhappy));
            subMenuItem.Header = mainFrm.getString("PlayerHasUnhappyContract");
            menuItem.Items.Add(subMenuItem);

            subMenuItem = new MenuItem();
            subMenuItem.AddHandler(System.Windows.Controls.MenuItem.ClickEvent, new RoutedEventHandler(MenuAddPlayerSubscription_ReachesPA));
            subMenuItem.Header = mainFrm.getString("PlayerReachesPA");
            menuItem.Items.Add(subMenuItem);

            list1.ContextMenu.Items.Add(menuItem);
        }
        /// <summary>
        /// Builds one event covering every selected Player, with each player's current
        /// NumberOfInterestedClubs as the reference and HasIncreased; a player with 2 interested
        /// clubs is registered against 2. Subscribed becomes true once a Player is added, and a
        /// selection with no Player still adds an event with no objects and without setting
        /// Subscribed.
        /// </summary>
        private void MenuAddPlayerSubscription_NewClubsInterested(object sender, RoutedEventArgs e)
        {
            if ((this.list1.SelectedItems != null) && (this.list1.SelectedItems.Count > 0))
            {
                IList itemsSource = this.list1.SelectedItems;
                GenericSubscrivedEvent event2 = null;
                event2 = new GenericSubscrivedEvent(SubscrivedEventType.Player);
                foreach (object obj2 in itemsSource)
                {
                    if (obj2 is Player)
                    {
                        Player player = (Player) obj2;
                        event2.AddGameObject(player, player.NumberOfInterestedClubs, "NumberOfInterestedClubs",
                                             ValueChangeType.HasIncreased, AttributeTriggerKind.And);
                        event2.Subscribed = true;
                    }
                }
                if (event2 != null)
                {
                    SubscrivedEventsManager.getInstance().AddEvent(event2);
                }
            }
        }

        /// <summary>
        /// Players without a Contract are skipped, and the rest are registered on
        /// Contract.IsDividedContract with reference 0 and HasIncreased. Subscribed is set true
        /// either way, so the event is added even when no player qualified.
        /// </summary>
        private void MenuAddPlayerSubscription_IsUnhappy(object sender, RoutedEventArgs e)
        {
            if ((this.list1.SelectedItems != null) && (this.list1.SelectedItems.Count > 0))
            {
                IList itemsSource = this.list1.SelectedItems;
                GenericSubscrivedEvent event2 = null;
                event2 = new GenericSubscrivedEvent(SubscrivedEventType.Player);
                foreach (object obj2 in itemsSource)
                {
                    if (obj2 is Player)
                    {
                        Player player = (Player) obj2;
                        if (player.Contract != null)
                            event2.AddGameObject(player, 0,
                                                 "Contract.IsDividedContract",
                                                 ValueChangeType.HasIncreased, AttributeTriggerKind.And);
                    }
                }
                event2.Subscribed = true;
                if (event2 != null)
                {
                    SubscrivedEventsManager.getInstance().AddEvent(event2);
                }
            }
        }

        /// <summary>
        /// One event for all selected players on Contract.MonthsToExpiry with the fixed value 6 and
        /// LesserThan, so the reference does not depend on the player.
        /// </summary>
        private void MenuAddPlayerSubscription_ContractEnds(object sender, RoutedEventArgs e)
        {
            if ((this.list1.SelectedItems != null) && (this.list1.SelectedItems.Count > 0))
            {
                IList itemsSource = this.list1.SelectedItems;
                GenericSubscrivedEvent event2 = null;
                event2 = new GenericSubscrivedEvent(SubscrivedEventType.Player);
                foreach (object obj2 in itemsSource)
                {
                    if (obj2 is Player)
                    {
                        Player player = (Player) obj2;
                        event2.AddGameObject(player, 6, "Contract.MonthsToExpiry", ValueChangeType.LesserThan,
                                             AttributeTriggerKind.And);
                        event2.Subscribed = true;
                    }
                }
                if (event2 != null)
                {
                    SubscrivedEventsManager.getInstance().AddEvent(event2);
                }
            }
        }

        /// <summary>
        /// Creates a separate event per selected Player, comparing CA with GreaterThan against the
        /// PA read now. A player with PA 150 is registered on CA greater than 150, and later
        /// changes to PA do not move that threshold.
        /// </summary>
        private void MenuAddPlayerSubscription_ReachesPA(object sender, RoutedEventArgs e)
        {
            if ((this.list1.SelectedItems != null) && (this.list1.SelectedItems.Count > 0))
            {
                IList itemsSource = this.list1.SelectedItems;
                foreach (object obj2 in itemsSource)
                {
                    if (obj2 is Player)
                    {
                        Player player = (Player) obj2;
                        GenericSubscrivedEvent event2 = null;
                        event2 = new GenericSubscrivedEvent(SubscrivedEventType.Player);
                        event2.AddGameObject(player, player.PA, "CA",
                                             ValueChangeType.GreaterThan,
                                             AttributeTriggerKind.And);
                        event2.Subscribed = true;
                        SubscrivedEventsManager.getInstance().AddEvent(event2);
                    }
                }
            }
        }

        private void MenuPlayerAddToShortList(object sender, RoutedEventArgs e)
        {
            // Shortlist handling is delegated to Common with list1. The event args are passed
            // along so the clicked item, whose Tag holds the shortlist path, can be reached.
            string str = Common.MenuPlayerAddToShortList(this.list1, e);
        }

        private void MenuAddToExistingShortlist_Click(object sender, RoutedEventArgs e)
        {
            // Delegates the add-to-existing-shortlist flow for the current list to Common.
            string str = Common.MenuAddToExistingShortlist_Click(this.list1);
        }

        private void MenuAddToNewShortlist_Click(object sender, RoutedEventArgs e)
        {
            // Delegates the add-to-new-shortlist flow for the current list to Common.
            string str = Common.MenuAddToNewShortlist_Click(this.list1);
        }

        /// <summary>
        /// Copies the first selected player's DisplayedName to the clipboard; with no selection,
        /// nothing happens.
        /// </summary>
        private void MenuCopyName_Click(object sender, RoutedEventArgs e)
        {
            if (list1.SelectedItem != null)
            {
                Player p = (Player)list1.SelectedItem;
                Common.setClipboardText(p.DisplayedName);
            }
        }

        /// <summary>
        /// Copies the first selected player's ID, as text, to the clipboard.
        /// </summary>
        private void MenuCopyID_Click(object sender, RoutedEventArgs e)
        {
            if (list1.SelectedItem != null)
            {
                Player p = (Player)list1.SelectedItem;
                Common.setClipboardText(p.ID.ToString());
            }
        }

        /// <summary>
        /// Opens a tab for every Player row in the list, passing false to genericAddTabItem just as
        /// the double-click does.
        /// </summary>
        private void btnAddAll_Click(object sender, RoutedEventArgs e)
        {
            if (System.Windows.Application.Current.MainWindow is mainFrm)
                for (int counter = 0; counter < list1.Items.Count; counter++)
                    if (list1.Items[counter] is Player)
                        ((mainFrm)System.Windows.Application.Current.MainWindow).genericAddTabItem(list1.Items[counter], false);
        }

        /// <summary>
        /// Shows the preset menu built by createCustomPresetsContextMenu, placed relative to this
        /// page rather than the button.
        /// </summary>
        private void btnCustomPresets_Click(object sender, RoutedEventArgs e)
        {
            if (btnCustomPresets.ContextMenu != null)
            {
                btnCustomPresets.ContextMenu.PlacementTarget = this;
                btnCustomPresets.ContextMenu.IsOpen = true;
            }
        }

        /// <summary>
        /// Adds four years to each listed contract's current expiry date, not to the in-game date,
        /// so a contract ending in two years then ends in six. Players without a contract are left
        /// alone.
        /// </summary>
        private void btnRenew_Click(object sender, RoutedEventArgs e)
        {
            for (int counter = 0; counter < list1.Items.Count; counter++)
            {
                if (list1.Items[counter] is Player)
                {
                    Player p = ((Player)list1.Items[counter]);
                    if (p.HasContract)
                    {
                        p.Contract.ContractExpiryDate = p.Contract.ContractExpiryDate.AddYears(4);
                    }
                }
            }
            load(Ptr);
            if (System.Windows.Application.Current.MainWindow is mainFrm)
                ((mainFrm)System.Windows.Application.Current.MainWindow).statusLabel.Content = mainFrm.getString("RelatedPlayersContractsRenewed");
        }

        /// <summary>
        /// Sets every listed contract to expire on the current in-game date, then reloads and
        /// reports.
        /// </summary>
        private void btnExpire_Click(object sender, RoutedEventArgs e)
        {
            for (int counter = 0; counter < list1.Items.Count; counter++)
            {
                if (list1.Items[counter] is Player)
                {
                    Player p = ((Player)list1.Items[counter]);
                    if (p.HasContract)
                    {
                        p.Contract.ContractExpiryDate = Global.IngameDate;
                    }
                }
            }
            load(Ptr);
            if (System.Windows.Application.Current.MainWindow is mainFrm)
                ((mainFrm)System.Windows.Application.Current.MainWindow).statusLabel.Content = mainFrm.getString("RelatedPlayersContractsExpired");

        }

        /// <summary>
        /// Extends each listed contract by one year from its current expiry date.
        /// </summary>
        private void btnOneMoreYear_Click(object sender, RoutedEventArgs e)
        {
            for (int counter = 0; counter < list1.Items.Count; counter++)
            {
                if (list1.Items[counter] is Player)
                {
                    Player p = ((Player)list1.Items[counter]);
                    if (p.HasContract)
                    {
                        p.Contract.ContractExpiryDate = p.Contract.ContractExpiryDate.AddYears(1);
                    }
                }
            }
            load(Ptr);
            if (System.Windows.Application.Current.MainWindow is mainFrm)
                ((mainFrm)System.Windows.Application.Current.MainWindow).statusLabel.Content = mainFrm.getString("RelatedPlayersContractsExtended");
        }

        private void btnRemoveOneYear_Click(object sender, RoutedEventArgs e)
        {
            for (int counter = 0; counter < list1.Items.Count; counter++)
            {
                if (list1.Items[counter] is Player)
                {
                    Player p = ((Player)list1.Items[counter]);
                    if (p.HasContract)
                    {
                        // Shortens a contract only if it ends after the in-game date and at least
                        // a full year remains. The tick difference becomes a DateTime whose Year
                        // starts at 1, so Year - 1 counts the whole years left. With 2 years 3
                        // months remaining, Year is 3 and 3 - 1 = 2 > 0, so the contract is cut to
                        // 1 year 3 months; with 8 months remaining, Year is 1, giving 0, and the
                        // contract is unchanged.
                        if (p.Contract.ContractExpiryDate > FMRTE_Framework.GameObjects.Global.IngameDate
                            && new DateTime(p.Contract.ContractExpiryDate.Ticks - FMRTE_Framework.GameObjects.Global.IngameDate.Ticks).Year - 1 > 0)
                            p.Contract.ContractExpiryDate = p.Contract.ContractExpiryDate.AddYears(-1);
                    }
                }
            }
            load(Ptr);
            if (System.Windows.Application.Current.MainWindow is mainFrm)
                ((mainFrm)System.Windows.Application.Current.MainWindow).statusLabel.Content = mainFrm.getString("RelatedPlayersContractsShortened");
        }

        /// <summary>
        /// Calls RegisterToUEFA on each listed player after the permission check and reloads; no
        /// status message is set.
        /// </summary>
        private void btnRegisterUEFA_Click(object sender, RoutedEventArgs e)
        {
            if (!GarsaNia.LicenseManager.LicenseManager.getInstance().CheckIfHasPermission(true, true))
                return;
            for (int counter = 0; counter < list1.Items.Count; counter++)
                if (list1.Items[counter] is Player)
                    ((Player)list1.Items[counter]).RegisterToUEFA();
            load(Ptr);
        }

        /// <summary>
        /// Same as the registration button, but calls RemoveIntWithdrawal on each listed player.
        /// </summary>
        private void btnRemoveIntWithdrawal_Click(object sender, RoutedEventArgs e)
        {
            if (!GarsaNia.LicenseManager.LicenseManager.getInstance().CheckIfHasPermission(true, true))
                return;
            for (int counter = 0; counter < list1.Items.Count; counter++)
                if (list1.Items[counter] is Player)
                    ((Player)list1.Items[counter]).RemoveIntWithdrawal();
            load(Ptr);
        }

    }
}
